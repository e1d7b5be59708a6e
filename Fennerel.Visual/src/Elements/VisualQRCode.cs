using System;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using Fennerel.Comment;
using Fennerel.Measurement;
using Fennerel.Barcodes;
using Fennerel.Barcodes.QRCode;
using VG = Fennerel.VectorGraphics;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 该类型描述一个QR码元素的可视化内容（同 VisualDataMatrix，编码与绘制交给 QRCodeEncoder）。
    /// </summary>
    public class VisualQRCode : VisualMatrixCode
    {
        /// <summary>
        /// 使用位置初始化<see cref="VisualQRCode"/>类的新实例。
        /// </summary>
        public VisualQRCode(PointF location, bool b_create)
            : base(location, b_create)
        {
            // The encoder is created after the base constructor has run and before InitializeCode.
            // Until this line runs, InlineEncoder returns null.
            InlineQRCode = new QRCodeEncoder();
            InitializeCode();
        }

        /// <summary>
        /// 初始化<see cref="VisualQRCode"/>类的新实例。
        /// </summary>
        public VisualQRCode()
        {
            InlineQRCode = new QRCodeEncoder();
            InitializeCode();
        }

        #region 条码对象

        /// <summary>
        /// Assigned only in the constructor bodies. Members that can be reached earlier, such as
        /// IsFixedSize, check for null.
        /// </summary>
        private QRCodeEncoder _InlineQRCode = null;

        /// <summary>
        /// The QR code object.
        /// </summary>
        protected QRCodeEncoder InlineQRCode
        {
            get
            {
                return _InlineQRCode;
            }
            private set
            {
                _InlineQRCode = value;
            }
        }

        /// <summary>
        /// 实现控制点缩放：让QR码的长宽一致。
        /// </summary>
        protected override void Zoom(VG.Dot2D dot_q, double s0, VG.Vector2D vector0, double s1, VG.Vector2D vector1)
        {
            // Only the factor with the larger magnitude is kept, so both sides scale equally and
            // the code stays square. Example: s0 = 1.5 and s1 = -2 gives -2 for both directions,
            // with the sign kept. On equal magnitudes, s1 wins.
            if (System.Math.Abs(s0) > System.Math.Abs(s1))
            {
                // Only the chosen factor is passed on; the second factor and both vectors are
                // dropped.
                base.Zoom(dot_q, s0, null, -1, null);
            }
            else
            {
                base.Zoom(dot_q, s1, null, -1, null);
            }
        }

        protected override MatrixEncoder InlineEncoder
        {
            get
            {
                return InlineQRCode;
            }
        }

        protected override float ModuleLength
        {
            get
            {
                // For QR the module length is the module size, exposed as ZoomFactor. The setter
                // goes through that property, which re-encodes.
                return ZoomFactor;
            }
            set
            {
                ZoomFactor = value;
            }
        }

        #endregion

        #region 属性

        /// <summary>
        /// 标志主文本
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualQRCode_Text_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualQRCode_Text_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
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
        /// 模块的边长（毫米）。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualQRCode_ZoomFactor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualQRCode_ZoomFactor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        public float ZoomFactor
        {
            get
            {
                return InlineQRCode.ModuleSize;
            }
            set
            {
                // This property has no change event, so the setter re-encodes directly and no
                // handler is told.
                if (InlineQRCode.ModuleSize != value)
                {
                    InlineQRCode.ModuleSize = value;
                    Reencode();
                }
            }
        }

        /// <summary>
        /// 版本（1 至 40），0 为自动。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualQRCode_Version_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualQRCode_Version_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public int Version
        {
            get
            {
                return InlineQRCode.Version;
            }
            set
            {
                if (InlineQRCode.Version != value)
                {
                    // A value of 0 leaves the version to the encoder. Any change re-encodes, since
                    // the version decides the symbol's size.
                    InlineQRCode.Version = value;
                    OnVersionChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler VersionChanged;

        /// <summary>
        /// Handlers run before Reencode, so during the event the property is already new but the
        /// symbol still holds the old encoding. Every change method below keeps the same order.
        /// </summary>
        protected virtual void OnVersionChanged(EventArgs e)
        {
            if (VersionChanged != null)
            {
                VersionChanged(this, e);
            }
            Reencode();
        }

        /// <summary>
        /// 纠错级别：0 L，1 M，2 Q，3 H。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualQRCode_ErrorCorrect_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualQRCode_ErrorCorrect_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public int ErrorCorrect
        {
            get
            {
                return (int)InlineQRCode.ErrorCorrect;
            }
            set
            {
                // Compared as int, the same way the getter returns it, so assigning the getter's
                // value again causes no re-encode.
                if ((int)InlineQRCode.ErrorCorrect != value)
                {
                    // An enum cast does not check its range, so an int outside the defined
                    // QRCodeErrorCorrect values reaches the encoder as it is.
                    InlineQRCode.ErrorCorrect = (QRCodeErrorCorrect)value;
                    OnErrorCorrectChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler ErrorCorrectChanged;

        protected virtual void OnErrorCorrectChanged(EventArgs e)
        {
            if (ErrorCorrectChanged != null)
            {
                ErrorCorrectChanged(this, e);
            }
            Reencode();
        }

        /// <summary>
        /// Kept only in this element; nothing shown here passes it to the encoder.
        /// </summary>
        private bool _CompressHanzi = false;

        /// <summary>
        /// 是否压缩汉字（保存的设置；编码器按 CharacterEncoding 写入文字）。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualQRCode_CompressHanzi_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualQRCode_CompressHanzi_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool CompressHanzi
        {
            get
            {
                return _CompressHanzi;
            }
            set
            {
                if (_CompressHanzi != value)
                {
                    _CompressHanzi = value;
                    OnCompressHanziChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler CompressHanziChanged;

        /// <summary>
        /// Unlike the other change methods, this neither redraws nor re-encodes, so the displayed
        /// symbol stays as it is.
        /// </summary>
        protected virtual void OnCompressHanziChanged(EventArgs e)
        {
            if (CompressHanziChanged != null)
            {
                CompressHanziChanged(this, e);
            }
        }

        /// <summary>
        /// Get or set the character encoding for the input data.
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualQRCode_CharacterEncoding_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualQRCode_CharacterEncoding_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(EncodingConverter))]
        public Encoding CharacterEncoding
        {
            get
            {
                return InlineQRCode.CharacterEncoding;
            }
            set
            {
                // Any change re-encodes, because the character encoding decides the bytes written
                // into the symbol.
                if (InlineQRCode.CharacterEncoding != value)
                {
                    InlineQRCode.CharacterEncoding = value;
                    OnCharacterEncodingChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler CharacterEncodingChanged;

        protected virtual void OnCharacterEncodingChanged(EventArgs e)
        {
            if (CharacterEncodingChanged != null)
            {
                CharacterEncodingChanged(this, e);
            }
            Reencode();
        }

        /// <summary>
        /// 获取或设置一个值，该值指示该QR码的数据区域是否固定不变。
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualQRCode_IsFixedSize_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualQRCode_IsFixedSize_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool IsFixedSize
        {
            get
            {
                // Without an encoder the element reports not fixed, and the setter ignores
                // assignments.
                return InlineQRCode != null && InlineQRCode.IsFixedSize;
            }
            set
            {
                if (InlineQRCode != null && InlineQRCode.IsFixedSize != value)
                {
                    InlineQRCode.IsFixedSize = value;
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
            // A fixed-size change re-encodes, as every encoder setting of this element does.
            Reencode();
        }

        #endregion
    }
}
