using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual.Properties;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 图形元素：填充色、描边色、线宽和线型，并由它们给出画笔和画刷。
    /// </summary>
    [Serializable]
    public abstract class Shape : DataElement
    {
        #region 构造函数
        protected Shape()
        {
        }

        protected Shape(PointF location, bool b_create)
            : base(location, b_create)
        {
        }
        #endregion

        #region 属性
        /// <summary>
        /// Transparent by default, so a new shape shows no visible fill until a colour is set.
        /// </summary>
        private Color _FillColor = Color.Transparent;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Shape_FillColor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Shape_FillColor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public Color FillColor
        {
            get
            {
                return this._FillColor;
            }
            set
            {
                // Assigning the current colour again raises no event and requests no redraw.
                if (this._FillColor != value)
                {
                    this._FillColor = value;
                    this.OnFillColorChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler FillColorChanged;

        /// <summary>
        /// Handlers run before the region refresh is requested, and they already see the new value.
        /// </summary>
        protected virtual void OnFillColorChanged(EventArgs e)
        {
            if (this.FillColorChanged != null)
            {
                this.FillColorChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private Color _StrokeColor = Color.Black;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Shape_StrokeColor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Shape_StrokeColor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public Color StrokeColor
        {
            get
            {
                return this._StrokeColor;
            }
            set
            {
                if (this._StrokeColor != value)
                {
                    this._StrokeColor = value;
                    this.OnStrokeColorChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler StrokeColorChanged;

        protected virtual void OnStrokeColorChanged(EventArgs e)
        {
            if (this.StrokeColorChanged != null)
            {
                this.StrokeColorChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Stored in millimetres, as the LengthUnit attribute declares; the default is 0.26.
        /// </summary>
        private float _LineWidth = 0.26f;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Shape_LineWidth_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Shape_LineWidth_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        public float LineWidth
        {
            get
            {
                return this._LineWidth;
            }
            set
            {
                // Negative widths throw before the equality test, so the field never holds one;
                // zero is accepted.
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("LineWidth", value, Resources.Line_LineWidthOutOfTheRange);
                }
                // Exact float comparison: any change, however small, raises LineWidthChanged and a
                // redraw.
                if (this._LineWidth != value)
                {
                    this._LineWidth = value;
                    this.OnLineWidthChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler LineWidthChanged;

        protected virtual void OnLineWidthChanged(EventArgs e)
        {
            if (this.LineWidthChanged != null)
            {
                this.LineWidthChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private LineType _LineType = LineType.Solid;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Shape_LineType_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Shape_LineType_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public LineType LineType
        {
            get
            {
                return this._LineType;
            }
            set
            {
                if (this._LineType != value)
                {
                    this._LineType = value;
                    this.OnLineTypeChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler LineTypeChanged;

        protected virtual void OnLineTypeChanged(EventArgs e)
        {
            if (this.LineTypeChanged != null)
            {
                this.LineTypeChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }
        #endregion

        #region 画笔与画刷
        /// <summary>
        /// 填充用的画刷（打印的颜色）。
        /// </summary>
        protected Brush Fill
        {
            // Each read allocates a new SolidBrush, which the caller has to dispose.
            get
            {
                return new SolidBrush(this.FillColor);
            }
        }

        /// <summary>
        /// 屏幕上填充用的画刷。
        /// </summary>
        protected Brush VirtualFill
        {
            get
            {
                // The on-screen colour goes through ToVirtualColor; Fill keeps the colour as set
                // for printed output.
                return new SolidBrush(this.ToVirtualColor(this.FillColor));
            }
        }

        /// <summary>
        /// 描边用的画笔（打印的颜色），虚线样式与 SideLine 相同。
        /// </summary>
        protected Pen Stroke
        {
            get
            {
                // A new SideLine is built on every read, so the pen always reflects the current
                // LineType, LineWidth and StrokeColor.
                return new SideLine(this.LineType, this.LineWidth, this.StrokeColor).Pen;
            }
        }

        /// <summary>
        /// 屏幕上描边用的画笔。
        /// </summary>
        protected Pen VirtualStroke
        {
            get
            {
                // Same as Stroke except that the colour passes through ToVirtualColor first.
                return new SideLine(this.LineType, this.LineWidth, this.ToVirtualColor(this.StrokeColor)).Pen;
            }
        }
        #endregion
    }
}
