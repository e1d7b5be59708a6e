using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using Fennerel.Comment;
using Fennerel.Measurement;
using Fennerel.Barcodes;
using Fennerel.Barcodes.Pdf417;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 该类型描述一个PDF417码元素的可视化内容（同 VisualDataMatrix，编码与绘制交给 Pdf417Encoder）。
    /// </summary>
    public class VisualPdf417 : VisualMatrixCode
    {
        /// <summary>
        /// 使用位置初始化<see cref="VisualPdf417"/>类的新实例。
        /// </summary>
        public VisualPdf417(PointF location, bool b_create)
            : base(location, b_create)
        {
            // The encoder is created after the base constructor has run and before InitializeCode.
            // Until this line runs, InlineEncoder returns null.
            InlinePdf417 = new Pdf417Encoder();
            InitializeCode();
        }

        /// <summary>
        /// 初始化<see cref="VisualPdf417"/>类的新实例。
        /// </summary>
        public VisualPdf417()
        {
            InlinePdf417 = new Pdf417Encoder();
            InitializeCode();
        }

        #region 条码对象

        /// <summary>
        /// Assigned only in the constructor bodies. Members that can be reached earlier, such as
        /// IsFixedSize, check for null.
        /// </summary>
        private Pdf417Encoder _InlinePdf417 = null;

        /// <summary>
        /// The PDF417 object.
        /// </summary>
        protected Pdf417Encoder InlinePdf417
        {
            get
            {
                return _InlinePdf417;
            }
            private set
            {
                _InlinePdf417 = value;
            }
        }

        protected override MatrixEncoder InlineEncoder
        {
            get
            {
                // The base class reaches the PDF417 encoder through this member, typed as its
                // MatrixEncoder.
                return InlinePdf417;
            }
        }

        protected override float ModuleLength
        {
            get
            {
                // For PDF417 the module length is the module width. Setting it goes through
                // ModuleWidth, so the change event and re-encoding follow.
                return ModuleWidth;
            }
            set
            {
                ModuleWidth = value;
            }
        }

        #endregion

        #region 属性

        /// <summary>
        /// 标志主文本
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualPdf417_Text_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualPdf417_Text_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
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
        /// 模块的宽度（毫米）。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualPdf417_ModuleWidth_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualPdf417_ModuleWidth_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        public float ModuleWidth
        {
            get
            {
                return InlinePdf417.ModuleWidth;
            }
            set
            {
                // An equal value is ignored, so assigning the current width neither raises the
                // event nor re-encodes.
                if (InlinePdf417.ModuleWidth != value)
                {
                    InlinePdf417.ModuleWidth = value;
                    OnModuleWidthChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler ModuleWidthChanged;

        protected virtual void OnModuleWidthChanged(EventArgs e)
        {
            // Handlers run before Reencode, so during the event the width is already new but the
            // symbol still holds the old encoding. Every change method below keeps the same order.
            if (ModuleWidthChanged != null)
            {
                ModuleWidthChanged(this, e);
            }
            Reencode();
        }

        /// <summary>
        /// 行高与模块宽度之比。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualPdf417_BarWidthRatio_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualPdf417_BarWidthRatio_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public int BarWidthRatio
        {
            get
            {
                return (int)InlinePdf417.BarWidthRatio;
            }
            set
            {
                // Compared through the same int conversion as the getter, so assigning back the
                // value the getter returned raises no event and causes no re-encode.
                if ((int)InlinePdf417.BarWidthRatio != value)
                {
                    InlinePdf417.BarWidthRatio = value;
                    OnBarWidthRatioChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler BarWidthRatioChanged;

        protected virtual void OnBarWidthRatioChanged(EventArgs e)
        {
            if (BarWidthRatioChanged != null)
            {
                BarWidthRatioChanged(this, e);
            }
            Reencode();
        }

        /// <summary>
        /// 数据列数（1 至 30），0 为自动。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualPdf417_Columns_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualPdf417_Columns_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public int Columns
        {
            get
            {
                return InlinePdf417.Columns;
            }
            set
            {
                // A value of 0 leaves the column count to the encoder. Any change, including a
                // change to or from 0, re-encodes.
                if (InlinePdf417.Columns != value)
                {
                    InlinePdf417.Columns = value;
                    OnColumnsChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler ColumnsChanged;

        protected virtual void OnColumnsChanged(EventArgs e)
        {
            if (ColumnsChanged != null)
            {
                ColumnsChanged(this, e);
            }
            Reencode();
        }

        /// <summary>
        /// 行数（3 至 90），0 为自动。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualPdf417_Rows_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualPdf417_Rows_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public int Rows
        {
            get
            {
                return InlinePdf417.Rows;
            }
            set
            {
                // A value of 0 leaves the row count to the encoder. Any change re-encodes, since
                // the rows decide the layout of the symbol.
                if (InlinePdf417.Rows != value)
                {
                    InlinePdf417.Rows = value;
                    OnRowsChanged(EventArgs.Empty);
                }
            }
        }

        public event EventHandler RowsChanged;

        protected virtual void OnRowsChanged(EventArgs e)
        {
            if (RowsChanged != null)
            {
                RowsChanged(this, e);
            }
            Reencode();
        }

        /// <summary>
        /// 纠错级别（0 至 8），-1 为自动。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualPdf417_ErrorCorrect_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualPdf417_ErrorCorrect_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public int ErrorCorrect
        {
            get
            {
                return InlinePdf417.ErrorCorrect;
            }
            set
            {
                // A value of -1 leaves the level to the encoder. Any other change also re-encodes,
                // because the level changes the symbol's content.
                if (InlinePdf417.ErrorCorrect != value)
                {
                    InlinePdf417.ErrorCorrect = value;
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
        /// 获取或设置一个值，该值指示该PDF417码的数据区域是否固定不变。
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualPdf417_IsFixedSize_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualPdf417_IsFixedSize_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool IsFixedSize
        {
            get
            {
                // Without an encoder the element reports not fixed, and the setter ignores
                // assignments.
                return InlinePdf417 != null && InlinePdf417.IsFixedSize;
            }
            set
            {
                if (InlinePdf417 != null && InlinePdf417.IsFixedSize != value)
                {
                    InlinePdf417.IsFixedSize = value;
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
            // Unlike VisualBarcode, whose fixed-size change only redraws, a change here
            // re-encodes.
            Reencode();
        }

        #endregion
    }
}
