using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using Fennerel.Comment;
using Fennerel.Data;
using Fennerel.Measurement;
using Fennerel.Barcodes.Pdf417;
using Fennerel.Forms.Drawing;
using VG = Fennerel.VectorGraphics;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 该类型描述一个PDF417码元素的可视化内容（同 VisualDataMatrix，编码与绘制交给 Pdf417Encoder）。
    /// </summary>
    public class VisualPdf417 : AutoText
    {
        /// <summary>
        /// 使用位置初始化<see cref="VisualPdf417"/>类的新实例。
        /// </summary>
        public VisualPdf417(PointF location, bool b_create)
            : base(location, b_create)
        {
            InlinePdf417 = new Pdf417Encoder();
            IsActived = true;
            BackgroundColor = Color.White;
            ForegroundColor = Color.Black;
            Recode();
        }

        /// <summary>
        /// 初始化<see cref="VisualPdf417"/>类的新实例。
        /// </summary>
        public VisualPdf417()
        {
            InlinePdf417 = new Pdf417Encoder();
            IsActived = true;
            BackgroundColor = Color.White;
            ForegroundColor = Color.Black;
            Recode();
        }

        #region 条码对象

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

        /// <summary>
        /// Encodes the displayed text again when it differs from the symbol's, and fits the
        /// rectangle to the symbol.
        /// </summary>
        private void Recode()
        {
            if (InlinePdf417 != null && InlinePdf417.RawCode != DisplayText)
            {
                InlinePdf417.RawCode = DisplayText;
                InlinePdf417.Encode();
                this.ReCalculateContainRectangle();
            }
        }

        /// <summary>
        /// Encodes with the new settings, fits the rectangle and asks for a redraw.
        /// </summary>
        private void Reencode()
        {
            if (InlinePdf417 != null)
            {
                InlinePdf417.Encode();
                this.ReCalculateContainRectangle();
                OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
            }
        }

        /// <summary>
        /// 依据PDF417码的模块，重新计算‘外部’的范围：宽为 Width（Side1），高为 Height（Side0）。
        /// </summary>
        protected override void ReCalculateContainRectangle()
        {
            VG.Rectangle rect = Graph as VG.Rectangle;
            if (InlinePdf417 != null && rect != null && InlinePdf417.Matrix != null)
            {
                if (rect.Side1.Length != InlinePdf417.Width)
                {
                    rect.Side1.Length = InlinePdf417.Width;
                }
                if (rect.Side0.Length != InlinePdf417.Height)
                {
                    rect.Side0.Length = InlinePdf417.Height;
                }
            }
        }

        /// <summary>
        /// As VisualDataMatrix: the module width grows by the larger ratio of the new rectangle to
        /// the symbol (with IsFixedSize the fixed size follows the rectangle).
        /// </summary>
        private void FollowGraphSize()
        {
            VG.Rectangle rect = Graph as VG.Rectangle;
            if (InlinePdf417 != null && rect != null && InlinePdf417.Matrix != null)
            {
                if (IsFixedSize)
                {
                    InlinePdf417.FixedSize = new SizeF((float)rect.Side1.Length, (float)rect.Side0.Length);
                }
                this.ModuleWidth = System.Math.Max
                    (
                        (float)(this.ModuleWidth * rect.Side1.Length / InlinePdf417.Width),
                        (float)(this.ModuleWidth * rect.Side0.Length / InlinePdf417.Height)
                    );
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
            Reencode();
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
                if (InlinePdf417 != null && !string.IsNullOrEmpty(DisplayText))
                {
                    if (Container != null)
                    {
                        if (InlinePdf417.LengthPerPixel != Container.LengthPerPixel)
                        {
                            InlinePdf417.LengthPerPixel = Container.LengthPerPixel;
                        }
                    }
                    if (InlinePdf417.RawCode != DisplayText)
                    {
                        InlinePdf417.RawCode = DisplayText;
                        InlinePdf417.Encode();
                    }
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
                            InlinePdf417.Foreground = new SolidBrush(ForegroundColor);
                            InlinePdf417.Background = new SolidBrush(BackgroundColor);
                            InlinePdf417.Display(ds.Graphics, true);
                            break;
                        case DrawTarget.PrintPreview:
                        case DrawTarget.Image:
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            ds.RotateGraphics((float)this.Angle);
                            InlinePdf417.Foreground = new SolidBrush(ForegroundColor);
                            InlinePdf417.Background = new SolidBrush(BackgroundColor);
                            InlinePdf417.Display(ds.Graphics, false);
                            break;
                        case DrawTarget.Display:
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            ds.RotateGraphics((float)this.Angle);
                            InlinePdf417.Foreground = new SolidBrush(ToVirtualColor(ForegroundColor));
                            InlinePdf417.Background = new SolidBrush(ToVirtualColor(BackgroundColor));
                            InlinePdf417.Display(ds.Graphics, false);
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
