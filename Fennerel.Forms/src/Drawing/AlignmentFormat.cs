/*
 * Holds a horizontal and a vertical alignment, each paired with a blank spacing value, as one
 * serializable object that property editors convert through AlignmentFormatConverter. The two
 * blank values are floats tagged as millimetres and shown through SingleLengthUnitConverter.
 * Display names and descriptions are looked up from culture resources by key. The type does no
 * validation and raises no change notifications, so whoever changes a value must refresh any
 * display that depends on it.
 */
using System;
using Fennerel.Forms.Drawing.Design;
using System.ComponentModel;
using System.Reflection;
using Fennerel.Measurement;
using System.Drawing.Design;
using Fennerel.Comment;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 格式化对齐
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(AlignmentFormatConverter))]
    [Obfuscation(Exclude = true)]
    public class AlignmentFormat
    {
        /// <summary>
        /// Plain backing fields. The parameterless constructor leaves them at the enums' zero
        /// values and 0 blanks, and nothing here checks that those zero values match the
        /// DefaultValue attributes.
        /// </summary>
        private HorizontalAlignment _Horizontal;
        private float _HorizontalBlank;
        private VerticalAlignment _Vertical;
        private float _VerticalBlank;

        /// <summary>
        /// 获取或设置水平对齐方式
        /// </summary>
        [DefaultValue(HorizontalAlignment.Left)]
        [DescriptionByCulture("AlignmentFormat_Horizontal_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        [DisplayNameByCulture("AlignmentFormat_Horizontal_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        public HorizontalAlignment Horizontal
        {
            get { return _Horizontal; }
            set { _Horizontal = value; }
        }

        /// <summary>
        /// 获取或设置水平空白间隔尺寸值，毫米为单位
        /// </summary>
        [DefaultValue(0)]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        [DescriptionByCulture("AlignmentFormat_HorizontalBlank_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        [DisplayNameByCulture("AlignmentFormat_HorizontalBlank_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        public float HorizontalBlank
        {
            // Any float is stored unchanged, including negative or NaN values. DefaultValue(0) is
            // the value the designer compares against to decide whether the property counts as
            // changed and is written out.
            get { return _HorizontalBlank; }
            set { _HorizontalBlank = value; }
        }

        /// <summary>
        /// 获取或设置垂直对齐方式
        /// </summary>
        [DefaultValue(VerticalAlignment.Top)]
        [DescriptionByCulture("AlignmentFormat_Vertical_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        [DisplayNameByCulture("AlignmentFormat_Vertical_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        public VerticalAlignment Vertical
        {
            get { return _Vertical; }
            set { _Vertical = value; }
        }

        /// <summary>
        /// 获取或设置垂直空白间隔值，毫米为单位
        /// </summary>
        [DefaultValue(0)]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        [DescriptionByCulture("AlignmentFormat_VerticalBlank_Description", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        [DisplayNameByCulture("AlignmentFormat_VerticalBlank_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        public float VerticalBlank
        {
            get { return _VerticalBlank; }
            set { _VerticalBlank = value; }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        public AlignmentFormat()
        {
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="horizontal">水平对齐方式</param>
        /// <param name="horizontalBlank">水平空白间隔</param>
        /// <param name="vertical">垂直对齐方式</param>
        /// <param name="verticalBlank">垂直空白间隔</param>
        public AlignmentFormat(
            HorizontalAlignment horizontal, float horizontalBlank,
            VerticalAlignment vertical, float verticalBlank)
        {
            // Each argument goes straight into its field, so the result is the same as setting the
            // four properties one after another.
            _Horizontal = horizontal;
            _Vertical = vertical;
            _HorizontalBlank = horizontalBlank;
            _VerticalBlank = verticalBlank;
        }
    }
}
