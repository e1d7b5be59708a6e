using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using Fennerel.Comment;
using Fennerel.Measurement;
using Fennerel.Barcodes;
using VG = Fennerel.VectorGraphics;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 该类型描述一个一维条码元素的可视化内容（同 VisualDataMatrix，编码与绘制交给 BarcodeElement）。
    /// </summary>
    public class VisualBarcode : VisualCode
    {
        /// <summary>
        /// 使用位置初始化<see cref="VisualBarcode"/>类的新实例。
        /// </summary>
        public VisualBarcode(PointF location, bool b_create)
            : base(location, b_create)
        {
            // The barcode is created and given its type here, in the constructor body, which runs
            // after the base constructor. It is set up before InitializeCode, so that
            // InitializeCode already finds a Code128 barcode.
            InlineBarcode = new BarcodeElement();
            InlineBarcode.EncodedType = BarcodeType.Code128;
            InitializeCode();
        }

        /// <summary>
        /// 初始化<see cref="VisualBarcode"/>类的新实例。
        /// </summary>
        public VisualBarcode()
        {
            // Same order as the other constructor: the barcode and its Code128 type come first,
            // and InitializeCode comes last.
            InlineBarcode = new BarcodeElement();
            InlineBarcode.EncodedType = BarcodeType.Code128;
            InitializeCode();
        }

        #region 条码对象

        /// <summary>
        /// Assigned only in the constructor bodies, so anything reached from the base constructor
        /// before then sees null. That is why several members check for null.
        /// </summary>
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
        protected override void Recode()
        {
            // The rectangle is fitted again only when the text really changed; an unchanged text
            // leaves both the encoding and the rectangle as they are.
            if (InlineBarcode != null && InlineBarcode.RawCode != DisplayText)
            {
                InlineBarcode.RawCode = DisplayText;
                // Must follow the RawCode assignment, because the new size comes from the barcode
                // encoded from the new text.
                this.ReCalculateContainRectangle();
            }
        }

        /// <summary>
        /// A new rectangle size becomes the barcode's height and, through the bar width, its
        /// width (with IsFixedSize also its fixed size).
        /// </summary>
        protected override void FollowGraphSize(VG.Rectangle rect)
        {
            // Side0 gives the height and Side1 the width. The height goes straight to the barcode
            // and raises no change event.
            InlineBarcode.Height = (float)rect.Side0.Length;
            if (IsFixedSize)
            {
                // Only a fixed-size barcode records the whole rectangle as its fixed size.
                InlineBarcode.FixedSize = new SizeF((float)rect.Side1.Length, (float)rect.Side0.Length);
            }
            // The width left after both blanks is shared out over the encoded modules. Example: a
            // width of 40 with blanks of 2 and 2 over an encoding of length 72 gives a bar width
            // of 36 / 72 = 0.5. This goes through the property, so it raises BarWidthChanged and
            // redraws only when the value differs.
            this.BarWidth = ((float)rect.Side1.Length - InlineBarcode.LeftBlank - InlineBarcode.RightBlank) / InlineBarcode.Encoding.Length;
        }

        protected override bool IsEncoded
        {
            get
            {
                // The null check comes first, so Encoding is never read on a missing barcode. The
                // result is false both without a barcode and with an empty encoding.
                return InlineBarcode != null && InlineBarcode.Encoding.Length > 0;
            }
        }

        protected override SizeF CodeSize
        {
            get
            {
                // Unlike IsEncoded, this reads the barcode without a null check, so it needs the
                // barcode to be present.
                return new SizeF(InlineBarcode.Width, InlineBarcode.Height);
            }
        }

        protected override bool PrepareDisplay()
        {
            // Returning false here keeps the copying below from touching a missing barcode.
            if (InlineBarcode == null)
            {
                return false;
            }
            // As VisualDataMatrix: the length of a pixel follows the container's, so the bar
            // width is rounded to the output's pixels.
            if (Container != null)
            {
                // Assigned only on a change, so an unchanged container leaves the barcode's pixel
                // length untouched on every display.
                if (InlineBarcode.LengthPerPixel != Container.LengthPerPixel)
                {
                    InlineBarcode.LengthPerPixel = Container.LengthPerPixel;
                }
            }
            // Unlike Recode, a text change here is encoded without refitting the rectangle.
            if (InlineBarcode.RawCode != DisplayText)
            {
                InlineBarcode.RawCode = DisplayText;
            }
            // Font settings are copied on every display, whether or not they changed, so the
            // barcode always draws with the element's current values.
            InlineBarcode.Font = Font;
            InlineBarcode.AutoAdjectFontSize = AutoAdjectFontSize;
            InlineBarcode.WordSpacing = WordSpacing;
            return true;
        }

        protected override void DisplayCode(Graphics graphics, bool alignToPixel, Converter<Color, Color> color)
        {
            // Colours pass through the converter on every draw, so a different conversion changes
            // the output without touching the stored colours. New brushes are made on each call.
            InlineBarcode.Foreground = new SolidBrush(color(ForegroundColor));
            InlineBarcode.Background = new SolidBrush(color(BackgroundColor));
            InlineBarcode.FontBrush = new SolidBrush(color(FontColor));
            InlineBarcode.Display(graphics, alignToPixel);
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
                // Redeclared with new only to carry this element's designer attributes; the value
                // itself stays in the base class.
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
                // The equality check keeps a repeated assignment from re-encoding and raising
                // TypeChanged.
                if (InlineBarcode.EncodedType != value)
                {
                    // A new type brings a new encoder with no code yet, so the text is encoded
                    // again. An unsupported type throws and keeps the old one.
                    InlineBarcode.EncodedType = value;
                    // The order matters. The type is set first, so the text is encoded by the new
                    // type's encoder. The event comes last, so if assigning the type throws,
                    // neither the encoding nor the event happens.
                    InlineBarcode.RawCode = DisplayText;
                    OnTypeChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler TypeChanged;

        protected virtual void OnTypeChanged(EventArgs e)
        {
            // Handlers run before the redraw. Every change method below keeps the same order.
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
                // Exact float comparison, so FollowGraphSize assigning the same width again raises
                // no event and causes no redraw.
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
                // Like the other display settings below, a change only redraws; it does not refit
                // the rectangle.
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
                // Without a barcode the element reports not fixed, and the setter ignores
                // assignments.
                return InlineBarcode != null && InlineBarcode.IsFixedSize;
            }
            set
            {
                if (InlineBarcode != null && InlineBarcode.IsFixedSize != value)
                {
                    // FollowGraphSize reads this flag to decide whether a resize also sets the
                    // barcode's fixed size.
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

        #endregion
    }
}
