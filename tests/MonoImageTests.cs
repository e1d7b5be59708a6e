using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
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
    public class MonoImageTests : CanvasTests
    {
        [Fact]
        public void PictureFillsItsOwnRectangle()
        {
            // 4 pixels a millimetre; the default 13.22 mm square at (10, 10) is about 53 pixels at (40, 40).
            MemoryStream png = new MemoryStream();
            Bitmap red = new Bitmap(40, 20);
            Graphics.FromImage(red).Clear(Color.Red);
            red.Save(png, ImageFormat.Png);
            Picture picture = new Picture(new PointF(10, 10), false);
            picture.Image = Image.FromStream(png);
            container.AddElement(picture);

            Rectangle ink = Ink(c => c.R > 200 && c.G < 100);

            Assert.True(Rectangle.Inflate(new Rectangle(40, 40, 53, 53), 1, 1).Contains(ink), ink.ToString());
            Assert.InRange(ink.Width, 50, 55);
            Assert.InRange(ink.Height, 50, 55);
        }
    }
}
