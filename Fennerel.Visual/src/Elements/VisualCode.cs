using System;
using System.Drawing;
using Fennerel.Data;
using Fennerel.Forms.Drawing;
using VG = Fennerel.VectorGraphics;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 条码元素（VisualBarcode、VisualQRCode、VisualPdf417）的共同部分（同 VisualDataMatrix）：矩形随条码的
    /// 尺寸，条码随矩形的尺寸，文本或数据改变时重新编码，并按绘制目标绘制。
    /// </summary>
    public abstract class VisualCode : AutoText
    {
        /// <summary>
        /// 使用位置初始化<see cref="VisualCode"/>类的新实例。
        /// </summary>
        protected VisualCode(PointF location, bool b_create)
            : base(location, b_create)
        {
        }

        /// <summary>
        /// 初始化<see cref="VisualCode"/>类的新实例。
        /// </summary>
        protected VisualCode()
        {
        }

        #region 条码对象

        /// <summary>
        /// As VisualDataMatrix: the encoder is created after the base constructors, so every
        /// member that the base may call first checks it for null. The constructors call this
        /// once they have created it.
        /// </summary>
        protected void InitializeCode()
        {
            IsActived = true;
            BackgroundColor = Color.White;
            ForegroundColor = Color.Black;
            Recode();
        }

        /// <summary>
        /// Encodes the displayed text again when it differs from the encoder's, and fits the
        /// rectangle to the symbol.
        /// </summary>
        protected abstract void Recode();

        /// <summary>
        /// True when the encoder is created and holds an encoded text.
        /// </summary>
        protected abstract bool IsEncoded { get; }

        /// <summary>
        /// The size of the encoded symbol in millimetres.
        /// </summary>
        protected abstract SizeF CodeSize { get; }

        /// <summary>
        /// A new rectangle size goes into the encoder (called only when IsEncoded).
        /// </summary>
        protected abstract void FollowGraphSize(VG.Rectangle rect);

        /// <summary>
        /// Before drawing, the encoder takes the container's length of a pixel (so its modules
        /// are rounded to the output's pixels) and the displayed text; false with no encoder.
        /// </summary>
        protected abstract bool PrepareDisplay();

        /// <summary>
        /// Draws the symbol at the origin of the graphics, each of its colours through color.
        /// </summary>
        protected abstract void DisplayCode(Graphics graphics, bool alignToPixel, Converter<Color, Color> color);

        /// <summary>
        /// Fits the rectangle to the symbol and asks for a redraw.
        /// </summary>
        protected void Redraw()
        {
            this.ReCalculateContainRectangle();
            OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// 依据条码的尺寸，重新计算‘外部’的范围：宽为 Width（Side1），高为 Height（Side0）。
        /// </summary>
        protected override void ReCalculateContainRectangle()
        {
            VG.Rectangle rect = Graph as VG.Rectangle;
            if (rect != null && IsEncoded)
            {
                SizeF size = CodeSize;
                if (rect.Side1.Length != size.Width)
                {
                    rect.Side1.Length = size.Width;
                }
                if (rect.Side0.Length != size.Height)
                {
                    rect.Side0.Length = size.Height;
                }
            }
        }

        private void FollowGraph()
        {
            VG.Rectangle rect = Graph as VG.Rectangle;
            if (rect != null && IsEncoded)
            {
                FollowGraphSize(rect);
            }
        }

        /// <summary>
        /// Size属性已经改变。
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            FollowGraph();
            this.ReCalculateContainRectangle();
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Zomm事件被引发。
        /// </summary>
        protected override void OnZoomed(ElementOperateArgs e)
        {
            FollowGraph();
            base.OnZoomed(e);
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
                if (!string.IsNullOrEmpty(DisplayText) && PrepareDisplay())
                {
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
                            GraphicsTransform.SetPageUnit(ds.Graphics, GraphicsUnit.Pixel);
                            ds.Graphics.TranslateTransform(afterMovingPoint[0].X, afterMovingPoint[0].Y);
                            ds.RotateGraphics((float)this.Angle);
                            DisplayCode(ds.Graphics, true, color => color);
                            break;
                        case DrawTarget.PrintPreview:
                        case DrawTarget.Image:
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            ds.RotateGraphics((float)this.Angle);
                            DisplayCode(ds.Graphics, false, color => color);
                            break;
                        case DrawTarget.Display:
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            ds.RotateGraphics((float)this.Angle);
                            DisplayCode(ds.Graphics, false, ToVirtualColor);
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
