using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Rectangle = System.Drawing.Rectangle;
using Xunit;

namespace Fennerel.Tests
{
    /// <summary>
    /// A Picture element's image drawn on a canvas in millimetres fills the element, which
    /// libgdiplus leaves to GraphicsTransform.DrawImage (it takes the sides of a parallelogram as
    /// pixels).
    /// </summary>
    public class MonoImageTests
    {
        [Fact]
        public void PictureFillsItsOwnRectangle()
        {
            // 4 pixels a millimetre; the default 13.22 mm square at (10, 10) is about 53 pixels at (40, 40).
            MemoryStream png = new MemoryStream();
            Bitmap red = new Bitmap(40, 20);
            Graphics.FromImage(red).Clear(Color.Red);
            red.Save(png, ImageFormat.Png);
            Bitmap bitmap = new Bitmap(400, 300);
            bitmap.SetResolution(101.6f, 101.6f);
            Graphics graphics = Graphics.FromImage(bitmap);
            graphics.PageUnit = GraphicsUnit.Millimeter;
            graphics.Clear(Color.White);
            DrawGraphics drawGraphics = new DrawGraphics(graphics, new RectangleF(0, 0, 100, 75));
            drawGraphics.DrawTarget = DrawTarget.Image;
            VisualContainer container = new VisualContainer(new LengthPoint(0, 0), new LengthSize(100, 75));
            Picture picture = new Picture(new PointF(10, 10), false);
            picture.Image = Image.FromStream(png);
            container.AddElement(picture);

            container.HandPaint(new DrawEventArgs(drawGraphics));

            Rectangle ink = Rectangle.Empty;
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    Color c = bitmap.GetPixel(x, y);
                    if (c.R > 200 && c.G < 100)
                    {
                        ink = ink.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(ink, new Rectangle(x, y, 1, 1));
                    }
                }
            }
            Assert.True(Rectangle.Inflate(new Rectangle(40, 40, 53, 53), 1, 1).Contains(ink), ink.ToString());
            Assert.InRange(ink.Width, 50, 55);
            Assert.InRange(ink.Height, 50, 55);
        }
    }
}
