using System;
using System.Drawing;
using Fennerel.Barcodes;
using VG = Fennerel.VectorGraphics;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 二维码元素（VisualQRCode、VisualPdf417）的共同部分：编码与绘制交给 MatrixEncoder。
    /// </summary>
    public abstract class VisualMatrixCode : VisualCode
    {
        /// <summary>
        /// 使用位置初始化<see cref="VisualMatrixCode"/>类的新实例。
        /// </summary>
        protected VisualMatrixCode(PointF location, bool b_create)
            : base(location, b_create)
        {
        }

        /// <summary>
        /// 初始化<see cref="VisualMatrixCode"/>类的新实例。
        /// </summary>
        protected VisualMatrixCode()
        {
        }

        /// <summary>
        /// The encoder (InlineQRCode, InlinePdf417); null until the constructor creates it.
        /// </summary>
        protected abstract MatrixEncoder InlineEncoder { get; }

        /// <summary>
        /// The module width in millimetres that follows the rectangle (ZoomFactor, ModuleWidth).
        /// </summary>
        protected abstract float ModuleLength { get; set; }

        /// <summary>
        /// Encodes the displayed text again when it differs from the symbol's, and fits the
        /// rectangle to the symbol.
        /// </summary>
        protected override void Recode()
        {
            if (InlineEncoder != null && InlineEncoder.RawCode != DisplayText)
            {
                InlineEncoder.RawCode = DisplayText;
                InlineEncoder.Encode();
                this.ReCalculateContainRectangle();
            }
        }

        /// <summary>
        /// Encodes with the new settings, fits the rectangle and asks for a redraw.
        /// </summary>
        protected void Reencode()
        {
            if (InlineEncoder != null)
            {
                InlineEncoder.Encode();
                Redraw();
            }
        }

        protected override bool IsEncoded
        {
            get
            {
                return InlineEncoder != null && InlineEncoder.Matrix != null;
            }
        }

        protected override SizeF CodeSize
        {
            get
            {
                return new SizeF(InlineEncoder.Width, InlineEncoder.Height);
            }
        }

        /// <summary>
        /// As VisualDataMatrix: the module grows by the larger ratio of the new rectangle to the
        /// symbol (with IsFixedSize the fixed size follows the rectangle).
        /// </summary>
        protected override void FollowGraphSize(VG.Rectangle rect)
        {
            if (InlineEncoder.IsFixedSize)
            {
                InlineEncoder.FixedSize = new SizeF((float)rect.Side1.Length, (float)rect.Side0.Length);
            }
            this.ModuleLength = System.Math.Max
                (
                    (float)(this.ModuleLength * rect.Side1.Length / InlineEncoder.Width),
                    (float)(this.ModuleLength * rect.Side0.Length / InlineEncoder.Height)
                );
        }

        protected override bool PrepareDisplay()
        {
            if (InlineEncoder == null)
            {
                return false;
            }
            if (Container != null)
            {
                if (InlineEncoder.LengthPerPixel != Container.LengthPerPixel)
                {
                    InlineEncoder.LengthPerPixel = Container.LengthPerPixel;
                }
            }
            if (InlineEncoder.RawCode != DisplayText)
            {
                InlineEncoder.RawCode = DisplayText;
                InlineEncoder.Encode();
            }
            return true;
        }

        protected override void DisplayCode(Graphics graphics, bool alignToPixel, Converter<Color, Color> color)
        {
            InlineEncoder.Foreground = new SolidBrush(color(ForegroundColor));
            InlineEncoder.Background = new SolidBrush(color(BackgroundColor));
            InlineEncoder.Display(graphics, alignToPixel);
        }
    }
}
