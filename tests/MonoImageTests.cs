using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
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

        [Fact]
        public void AWmfPictureIsDrawnInItsRectangleUnderTheCanvasClip()
        {
            // A placeable WMF of 1000 units an inch: a black brush and a triangle across its frame. The
            // canvas is clipped in millimetres, as a view's repaint is; the 13.22 mm square at (30, 30)
            // is about 53 pixels at (120, 120), outside the clip's numbers taken as pixels.
            ushort[] header = { 0xCDD7, 0x9AC6, 0, 0, 0, 1000, 1000, 1000, 0, 0 };
            ushort[] records = { 1, 9, 0x300, 33, 0, 1, 10, 0, 0, 7, 0, 0x02FC, 0, 0, 0, 0, 4, 0, 0x012D, 0,
                10, 0, 0x0324, 3, 500, 50, 950, 950, 50, 950, 3, 0, 0 };
            ushort sum = 0;
            foreach (ushort word in header)
                sum ^= word;
            MemoryStream wmf = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(wmf);
            foreach (ushort word in header.Concat(new[] { sum }).Concat(records))
                writer.Write(word);
            wmf.Position = 0;
            Picture picture = new Picture(new PointF(30, 30), false);
            picture.Image = Image.FromStream(wmf);
            container.AddElement(picture);
            graphics.SetClip(new RectangleF(0, 0, 100, 75));

            Paint();

            // The middle of the triangle's lower half; libgdiplus also outlines the shapes at the top left.
            Assert.True(bitmap.GetPixel(146, 160).R < 100, bitmap.GetPixel(146, 160).ToString());
        }
    }
}
