using System.Drawing;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Rectangle = System.Drawing.Rectangle;
using Xunit;

namespace Fennerel.Tests
{
    /// <summary>
    /// Label text drawn on a canvas in millimetres lands where the element is, which libgdiplus
    /// leaves to GraphicsTransform.DrawString/MeasureString (it takes text positions and sizes as
    /// pixels).
    /// </summary>
    public class MonoTextTests
    {
        [Fact]
        public void TextIsDrawnCentredInItsOwnRectangle()
        {
            // 4 pixels a millimetre; a 30 by 10 box at (10, 10) is 120 by 40 pixels at (40, 40).
            Bitmap bitmap = new Bitmap(400, 300);
            bitmap.SetResolution(101.6f, 101.6f);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.PageUnit = GraphicsUnit.Millimeter;
            graphics.Clear(Color.White);
            DrawGraphics drawGraphics = new DrawGraphics(graphics, new RectangleF(0, 0, 100, 75));
            drawGraphics.DrawTarget = DrawTarget.Image;
            VisualContainer container = new VisualContainer(new LengthPoint(0, 0), new LengthSize(100, 75));
            Text text = new Text(new PointF(10, 10), false);
            text.Text = "Label text";
            text.TextFormat.Horizontal = HorizontalAlignment.Center;
            text.TextFormat.Vertical = VerticalAlignment.Center;
            container.AddElement(text);

            container.HandPaint(new DrawEventArgs(drawGraphics));

            Rectangle ink = Rectangle.Empty;
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                    {
                        ink = ink.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(ink, new Rectangle(x, y, 1, 1));
                    }
                }
            }
            Assert.False(ink.IsEmpty);
            Assert.True(new Rectangle(40, 40, 120, 40).Contains(ink), ink.ToString());
            // Its middle within 2 mm of the box's middle (100, 60).
            Assert.InRange(ink.Left + ink.Width / 2, 92, 108);
            Assert.InRange(ink.Top + ink.Height / 2, 52, 68);
        }
    }
}
