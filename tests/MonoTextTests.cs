using System.Drawing;
using Fennerel.Forms.Drawing;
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
    public class MonoTextTests : CanvasTests
    {
        [Fact]
        public void TextIsDrawnCentredInItsOwnRectangle()
        {
            // 4 pixels a millimetre; a 30 by 10 box at (10, 10) is 120 by 40 pixels at (40, 40).
            Text text = new Text(new PointF(10, 10), false);
            text.Text = "Label text";
            text.TextFormat.Horizontal = HorizontalAlignment.Center;
            text.TextFormat.Vertical = VerticalAlignment.Center;
            container.AddElement(text);

            Rectangle ink = Ink(c => c.GetBrightness() < 0.5f);

            Assert.False(ink.IsEmpty);
            Assert.True(new Rectangle(40, 40, 120, 40).Contains(ink), ink.ToString());
            // Its middle within 2 mm of the box's middle (100, 60).
            Assert.InRange(ink.Left + ink.Width / 2, 92, 108);
            Assert.InRange(ink.Top + ink.Height / 2, 52, 68);
        }
    }
}
