using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using Fennerel.Comment;
using Fennerel.Data;
using Fennerel.Measurement;
using Fennerel.Barcodes;
using Fennerel.Forms.Drawing;
using VG = Fennerel.VectorGraphics;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 该类型描述一个一维条码元素的可视化内容（同 VisualDataMatrix，编码与绘制交给 BarcodeElement）。
    /// </summary>
    public class VisualBarcode : AutoText
    {
        /// <summary>
        /// 使用位置初始化<see cref="VisualBarcode"/>类的新实例。
        /// </summary>
        public VisualBarcode(PointF location, bool b_create)
            : base(location, b_create)
        {
            // As VisualDataMatrix: the encoder is created after the base constructors, so every
            // member that the base may call first checks it for null.
            InlineBarcode = new BarcodeElement();
            InlineBarcode.EncodedType = BarcodeType.Code128;
            IsActived = true;
            BackgroundColor = Color.White;
            ForegroundColor = Color.Black;
            Recode();
        }

        /// <summary>
        /// 初始化<see cref="VisualBarcode"/>类的新实例。
        /// </summary>
        public VisualBarcode()
        {
            InlineBarcode = new BarcodeElement();
            InlineBarcode.EncodedType = BarcodeType.Code128;
            IsActived = true;
            BackgroundColor = Color.White;
            ForegroundColor = Color.Black;
            Recode();
        }

        #region 条码对象

        private BarcodeElement _InlineBarcode = null;

        /// <summary>
        /// The barcode object.
        /// </summary>
        protected BarcodeElement InlineBarcode
        {
            get
            {
                return _InlineBarcode;
            }
            private set
            {
                _InlineBarcode = value;
            }
        }

        /// <summary>
        /// Encodes the displayed text again when it differs from the barcode's, and fits the
        /// rectangle to the barcode.
        /// </summary>
        private void Recode()
        {
            if (InlineBarcode != null && InlineBarcode.RawCode != DisplayText)
            {
                InlineBarcode.RawCode = DisplayText;
                this.ReCalculateContainRectangle();
            }
        }

        /// <summary>
        /// 依据条码的编码，重新计算‘外部’的范围：宽为 Width（Side1），高为 Height（Side0）。
        /// </summary>
        protected override void ReCalculateContainRectangle()
        {
            VG.Rectangle rect = Graph as VG.Rectangle;
            if (InlineBarcode != null && rect != null && InlineBarcode.Encoding.Length > 0)
            {
                if (rect.Side1.Length != InlineBarcode.Width)
                {
                    rect.Side1.Length = InlineBarcode.Width;
                }
                if (rect.Side0.Length != InlineBarcode.Height)
                {
                    rect.Side0.Length = InlineBarcode.Height;
                }
            }
        }

        /// <summary>
        /// A new rectangle size becomes the barcode's height and, through the bar width, its
        /// width (with IsFixedSize also its fixed size).
        /// </summary>
        private void FollowGraphSize()
        {
            VG.Rectangle rect = Graph as VG.Rectangle;
            if (InlineBarcode != null && rect != null && InlineBarcode.Encoding.Length > 0)
            {
                InlineBarcode.Height = (float)rect.Side0.Length;
                if (IsFixedSize)
                {
                    InlineBarcode.FixedSize = new SizeF((float)rect.Side1.Length, (float)rect.Side0.Length);
                }
                this.BarWidth = ((float)rect.Side1.Length - InlineBarcode.LeftBlank - InlineBarcode.RightBlank) / InlineBarcode.Encoding.Length;
            }
        }

        /// <summary>
        /// Size属性已经改变。
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            FollowGraphSize();
            this.ReCalculateContainRectangle();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Zomm事件被引发。
        /// </summary>
        protected override void OnZoomed(ElementOperateArgs e)
        {
            FollowGraphSize();
            base.OnZoomed(e);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 标志主文本
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_Text_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_Text_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Browsable(true)]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// 条码的编码类型。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_Type_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_Type_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public BarcodeType Type
        {
            get
            {
                return InlineBarcode.EncodedType;
            }
            set
            {
                if (InlineBarcode.EncodedType != value)
                {
                    // A new type brings a new encoder with no code yet, so the text is encoded
                    // again. An unsupported type throws and keeps the old one.
                    InlineBarcode.EncodedType = value;
                    InlineBarcode.RawCode = DisplayText;
                    OnTypeChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler TypeChanged;

        protected virtual void OnTypeChanged(EventArgs e)
        {
            if (TypeChanged != null)
            {
                TypeChanged(this, e);
            }
            Redraw();
        }

        /// <summary>
        /// 单位条宽（毫米）。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_BarWidth_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_BarWidth_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        public float BarWidth
        {
            get
            {
                return InlineBarcode.BarWidth;
            }
            set
            {
                if (InlineBarcode.BarWidth != value)
                {
                    InlineBarcode.BarWidth = value;
                    OnBarWidthChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler BarWidthChanged;

        protected virtual void OnBarWidthChanged(EventArgs e)
        {
            if (BarWidthChanged != null)
            {
                BarWidthChanged(this, e);
            }
            Redraw();
        }

        /// <summary>
        /// 显示字符的模板。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_CharacterTemplate_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_CharacterTemplate_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public string CharacterTemplate
        {
            get
            {
                return InlineBarcode.CharacterTemplate;
            }
            set
            {
                if (InlineBarcode.CharacterTemplate != value)
                {
                    InlineBarcode.CharacterTemplate = value;
                    OnCharacterTemplateChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler CharacterTemplateChanged;

        protected virtual void OnCharacterTemplateChanged(EventArgs e)
        {
            if (CharacterTemplateChanged != null)
            {
                CharacterTemplateChanged(this, e);
            }
            Redraw();
        }

        /// <summary>
        /// 字符的对齐方式。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_CodeAlignment_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_CodeAlignment_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public Alignment CodeAlignment
        {
            get
            {
                return InlineBarcode.CodeAlignment;
            }
            set
            {
                if (InlineBarcode.CodeAlignment != value)
                {
                    InlineBarcode.CodeAlignment = value;
                    OnCodeAlignmentChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler CodeAlignmentChanged;

        protected virtual void OnCodeAlignmentChanged(EventArgs e)
        {
            if (CodeAlignmentChanged != null)
            {
                CodeAlignmentChanged(this, e);
            }
            Redraw();
        }

        /// <summary>
        /// 字符的位置（条码之上或之下）。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_CodePosition_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_CodePosition_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public BarcodeCodePosition CodePosition
        {
            get
            {
                return InlineBarcode.CodePosition;
            }
            set
            {
                if (InlineBarcode.CodePosition != value)
                {
                    InlineBarcode.CodePosition = value;
                    OnCodePositionChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler CodePositionChanged;

        protected virtual void OnCodePositionChanged(EventArgs e)
        {
            if (CodePositionChanged != null)
            {
                CodePositionChanged(this, e);
            }
            Redraw();
        }

        /// <summary>
        /// 是否显示字符。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_DrawCodeFlag_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_DrawCodeFlag_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool DrawCodeFlag
        {
            get
            {
                return InlineBarcode.DrawCodeFlag;
            }
            set
            {
                if (InlineBarcode.DrawCodeFlag != value)
                {
                    InlineBarcode.DrawCodeFlag = value;
                    OnDrawCodeFlagChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler DrawCodeFlagChanged;

        protected virtual void OnDrawCodeFlagChanged(EventArgs e)
        {
            if (DrawCodeFlagChanged != null)
            {
                DrawCodeFlagChanged(this, e);
            }
            Redraw();
        }

        /// <summary>
        /// 是否显示起止符。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_ShowStartStopChar_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_ShowStartStopChar_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool ShowStartStopChar
        {
            get
            {
                return InlineBarcode.ShowStartStopChar;
            }
            set
            {
                if (InlineBarcode.ShowStartStopChar != value)
                {
                    InlineBarcode.ShowStartStopChar = value;
                    OnShowStartStopCharChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler ShowStartStopCharChanged;

        protected virtual void OnShowStartStopCharChanged(EventArgs e)
        {
            if (ShowStartStopCharChanged != null)
            {
                ShowStartStopCharChanged(this, e);
            }
            Redraw();
        }

        /// <summary>
        /// 获取或设置一个值，该值指示该Barcode的数据区域是否固定不变。
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_IsFixedSize_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_IsFixedSize_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool IsFixedSize
        {
            get
            {
                return InlineBarcode != null && InlineBarcode.IsFixedSize;
            }
            set
            {
                if (InlineBarcode != null && InlineBarcode.IsFixedSize != value)
                {
                    InlineBarcode.IsFixedSize = value;
                    OnIsFixedSizeChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler IsFixedSizeChanged;

        protected virtual void OnIsFixedSizeChanged(EventArgs e)
        {
            if (IsFixedSizeChanged != null)
            {
                IsFixedSizeChanged(this, e);
            }
            Redraw();
        }

        /// <summary>
        /// Fits the rectangle to the barcode and asks for a redraw.
        /// </summary>
        private void Redraw()
        {
            this.ReCalculateContainRectangle();
            OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        #endregion

        #region 文本与数据

        /// <summary>
        /// Text属性已经改变。
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            Recode();
            base.OnTextChanged(e);
        }

        /// <summary>
        /// <see cref="FillDataValid"/> 属性已经改变。
        /// </summary>
        protected override void OnFillDataValidChanged(EventArgs e)
        {
            Recode();
            base.OnFillDataValidChanged(e);
        }

        /// <summary>
        /// 参数e引用“DataPositionChanged”事件的数据源。
        /// </summary>
        protected override void OnDataPositionChanged(AddObjectEventArgs<DataSource> e)
        {
            Recode();
            base.OnDataPositionChanged(e);
        }

        #endregion

        #region 显示

        /// <summary>
        /// 普通显示的方法。
        /// </summary>
        protected override void NormalDisplay(DrawGraphics ds)
        {
            try
            {
                if (InlineBarcode != null && !string.IsNullOrEmpty(DisplayText))
                {
                    // As VisualDataMatrix: the length of a pixel follows the container's, so the
                    // bar width is rounded to the output's pixels.
                    if (Container != null)
                    {
                        if (InlineBarcode.LengthPerPixel != Container.LengthPerPixel)
                        {
                            InlineBarcode.LengthPerPixel = Container.LengthPerPixel;
                        }
                    }
                    if (InlineBarcode.RawCode != DisplayText)
                    {
                        InlineBarcode.RawCode = DisplayText;
                    }
                    InlineBarcode.Font = Font;
                    InlineBarcode.AutoAdjectFontSize = AutoAdjectFontSize;
                    InlineBarcode.WordSpacing = WordSpacing;
                    this.ReCalculateContainRectangle();
                    DrawGraphicsState state = ds.Save();
                    switch (ds.DrawTarget)
                    {
                        case DrawTarget.Print:
                        case DrawTarget.PrintTest:
                            // As VisualDataMatrix: on the printer the modules are drawn in whole
                            // device pixels from the element's corner, turned by its angle.
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            PointF[] afterMovingPoint = new PointF[1] { new PointF(0, 0) };
                            GraphicsTransform.TransformPoints(ds.Graphics, System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, afterMovingPoint);
                            ds.Graphics.ResetTransform();
                            ds.Graphics.PageUnit = GraphicsUnit.Pixel;
                            ds.Graphics.TranslateTransform(afterMovingPoint[0].X, afterMovingPoint[0].Y);
                            ds.RotateGraphics((float)this.Angle);
                            InlineBarcode.Foreground = new SolidBrush(ForegroundColor);
                            InlineBarcode.Background = new SolidBrush(BackgroundColor);
                            InlineBarcode.FontBrush = new SolidBrush(FontColor);
                            InlineBarcode.Display(ds.Graphics, true);
                            break;
                        case DrawTarget.PrintPreview:
                        case DrawTarget.Image:
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            ds.RotateGraphics((float)this.Angle);
                            InlineBarcode.Foreground = new SolidBrush(ForegroundColor);
                            InlineBarcode.Background = new SolidBrush(BackgroundColor);
                            InlineBarcode.FontBrush = new SolidBrush(FontColor);
                            InlineBarcode.Display(ds.Graphics, false);
                            break;
                        case DrawTarget.Display:
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            ds.RotateGraphics((float)this.Angle);
                            InlineBarcode.Foreground = new SolidBrush(ToVirtualColor(ForegroundColor));
                            InlineBarcode.Background = new SolidBrush(ToVirtualColor(BackgroundColor));
                            InlineBarcode.FontBrush = new SolidBrush(ToVirtualColor(FontColor));
                            InlineBarcode.Display(ds.Graphics, false);
                            break;
                    }
                    ds.Load(state);
                }
            }
            catch (System.Exception)
            {
            }
        }

        #endregion
    }
}
