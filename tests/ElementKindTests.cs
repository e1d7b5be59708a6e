using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Barcodes;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Xunit;
using ZXing;
using MouseEventArgs = Fennerel.Forms.Views.MouseEventArgs;
using Rectangle = Fennerel.Visual.Elements.Rectangle;

namespace Fennerel.Tests
{
    /// <summary>
    /// The element kinds of 006 (shapes, polyline, 1-D and 2-D codes) created on a container
    /// through its create tool and painted into a bitmap in millimetres, 4 pixels a millimetre.
    /// </summary>
    public class ElementKindTests : CanvasTests
    {
        private bool Dark(double x, double y)
        {
            return bitmap.GetPixel((int)(x * 4), (int)(y * 4)).GetBrightness() < 0.5f;
        }

        /// <summary>
        /// True when a dot half a millimetre away, along an axis or a diagonal, lies on the other
        /// side of the border.
        /// </summary>
        private static bool Near(ActiveElement element, double x, double y, bool holds)
        {
            for (int dx = -1; dx <= 1; dx++)
            {
                for (int dy = -1; dy <= 1; dy++)
                {
                    if (element.Contain(new PointF((float)(x + dx * 0.5), (float)(y + dy * 0.5))) != holds)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>True when a pixel within a quarter millimetre of the dot is dark.</summary>
        private bool DarkNear(double x, double y)
        {
            return Dark(x, y) || Dark(x, y - 0.25) || Dark(x, y + 0.25) || Dark(x - 0.25, y) || Dark(x + 0.25, y);
        }

        [Theory]
        [InlineData(typeof(Rectangle))]
        [InlineData(typeof(Ellipse))]
        [InlineData(typeof(Diamond))]
        [InlineData(typeof(IsocelesTriangle))]
        [InlineData(typeof(EquilateralTriangle))]
        [InlineData(typeof(RightAngledTriangle))]
        [InlineData(typeof(InerraticPolygon))]
        public void ShapeCreatedAtAPointIsDrawnOverItsArea(Type type)
        {
            Shape shape = (Shape)Create(type, 10, 10);
            shape.IsSelected = false;
            shape.FillColor = Color.Black;
            shape.LineWidth = 0;
            Paint();

            // Each pixel centre half a millimetre or more from the border is dark exactly when the
            // shape holds it, but for the odd pixel that the outline puts by a sharp corner.
            int inside = 0, wrong = 0;
            for (double y = 0.125; y < 40; y += 0.25)
            {
                for (double x = 0.125; x < 40; x += 0.25)
                {
                    bool holds = shape.Contain(new PointF((float)x, (float)y));
                    if (Near(shape, x, y, holds))
                    {
                        continue;
                    }
                    wrong += holds != Dark(x, y) ? 1 : 0;
                    inside += holds ? 1 : 0;
                }
            }
            Assert.True(inside > 500, type.Name + " holds " + inside);
            Assert.True(wrong * 100 <= inside, type.Name + ": " + wrong + " pixels wrong");
        }

        [Fact]
        public void FilletRadiusRoundsTheCornersOfARectangle()
        {
            Rectangle rectangle = (Rectangle)Create(typeof(Rectangle), 10, 10);
            rectangle.IsSelected = false;
            rectangle.FillColor = Color.Black;
            Paint();
            Assert.True(Dark(10.3, 10.3));

            rectangle.FilletRadius = 3;
            Paint();

            // The corner lies outside an arc of radius 3 about (13, 13); the sides still run
            // straight between the arcs.
            Assert.False(Dark(10.3, 10.3));
            Assert.False(Dark(29.7, 17.7));
            Assert.True(Dark(13, 10.3));
            Assert.True(Dark(10.3, 14));
            Assert.True(Dark(20, 14));
        }

        [Fact]
        public void PolylineDrawnByClicksGainsAPointAtEachClick()
        {
            OperateInfo create = new OperateInfo("Create");
            create.ClassType = typeof(Polyline);
            container.SendOperate(create);
            // A press and a drag start the line at (10, 10); each left click then fixes the point
            // under the pointer, and a right-button release ends the line.
            container.HandMouseDown(Mouse(MouseButtons.Left, 10, 10));
            container.HandMouseMove(Mouse(MouseButtons.Left, 10, 10));
            container.HandMouseUp(Mouse(MouseButtons.Left, 10, 10));
            Polyline polyline = (Polyline)container.Elements[container.Elements.Count - 1];
            Assert.Single(polyline.Points);

            container.HandMouseMove(Mouse(MouseButtons.None, 30, 10));
            container.HandMouseDown(Mouse(MouseButtons.Left, 30, 10));
            container.HandMouseUp(Mouse(MouseButtons.Left, 30, 10));
            container.HandMouseMove(Mouse(MouseButtons.None, 30, 30));
            container.HandMouseDown(Mouse(MouseButtons.Left, 30, 30));
            container.HandMouseUp(Mouse(MouseButtons.Right, 30, 30));

            Assert.Equal(3, polyline.Points.Count);
            Assert.Equal(30, polyline.Points[2].X, 3);
            Assert.Equal(30, polyline.Points[2].Y, 3);
            polyline.IsSelected = false;
            Paint();
            Assert.True(DarkNear(20, 10));
            Assert.True(DarkNear(30, 20));
        }

        [Fact]
        public void Ean13BarcodeIsDrawn95ModulesWideAtItsBarWidth()
        {
            VisualBarcode barcode = (VisualBarcode)Create(typeof(VisualBarcode), 10, 10);
            barcode.IsSelected = false;
            barcode.Type = BarcodeType.EAN13;
            barcode.Text = "690123456789";
            barcode.BarWidth = 0.5f;
            Paint();

            // The first and the last dark pixel of a row through the bars.
            int row = (int)((barcode.Location.Y + 2) * 4);
            int first = -1, last = -1;
            for (int x = 0; x < bitmap.Width; x++)
            {
                if (bitmap.GetPixel(x, row).GetBrightness() < 0.5f)
                {
                    if (first < 0)
                    {
                        first = x;
                    }
                    last = x;
                }
            }
            Assert.InRange(barcode.BarWidth, 0.49f, 0.51f);
            Assert.InRange(last + 1 - first, 95 * barcode.BarWidth * 4 - 1.5, 95 * barcode.BarWidth * 4 + 1.5);
        }

        [Fact]
        public void QRCodeTextDecodesBackFromTheDrawing()
        {
            VisualQRCode qrCode = (VisualQRCode)Create(typeof(VisualQRCode), 10, 10);
            qrCode.IsSelected = false;
            qrCode.Text = "Label 0042, lot B";
            Paint();

            BarcodeReader reader = new BarcodeReader();
            reader.Options.PossibleFormats = new List<BarcodeFormat> { BarcodeFormat.QR_CODE };
            Result result = reader.Decode(bitmap);

            Assert.NotNull(result);
            Assert.Equal("Label 0042, lot B", result.Text);
        }
    }
}
