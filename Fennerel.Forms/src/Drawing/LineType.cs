using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel;
using Fennerel.Forms.Drawing.Design;
using Fennerel.Comment;


namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 绘图线类型
    /// </summary>
    [Obfuscation(Exclude=true)]
    [Editor(typeof(LineTypeUITypeEditor), typeof(UITypeEditor))]
    [DefaultValue(LineType.Solid)]
    [TypeConverter(typeof(Fennerel.Comment.EnumConverter))]
    public enum LineType
    {
        /// <summary>
        /// 直线
        /// </summary>
        [DisplayNameByCulture("LineType_Solid_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        Solid,
        /// <summary>
        /// 点线
        /// </summary>
        [DisplayNameByCulture("LineType_Dot_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        Dot,
        /// <summary>
        /// 短线
        /// </summary>
        [DisplayNameByCulture("LineType_Short_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        Short,
        /// <summary>
        /// 短点线
        /// </summary>
        [DisplayNameByCulture("LineType_ShortDot_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        ShortDot,
        /// <summary>
        /// 短双点线
        /// </summary>
        [DisplayNameByCulture("LineType_ShortDotDot_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        ShortDotDot,
        /// <summary>
        /// 长线
        /// </summary>
        [DisplayNameByCulture("LineType_Long_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        Long,
        /// <summary>
        /// 长点线
        /// </summary>
        [DisplayNameByCulture("LineType_LongDot_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        LongDot,
        /// <summary>
        /// 长双点线
        /// </summary>
        [DisplayNameByCulture("LineType_LongDotDot_DisplayName", ClassName = "Fennerel.Forms.Properties.Resources, Fennerel.Forms")]
        LongDotDot,
    }
}
