using System;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Xunit;
using MouseEventArgs = Fennerel.Forms.Views.MouseEventArgs;

namespace Fennerel.Tests
{
    /// <summary>
    /// The label canvas of 006: elements created, drawn, selected, moved and rotated through the
    /// container's own mouse handling, and serial numbers. The canvas is drawn in millimetres at
    /// 4 pixels a millimetre.
    /// </summary>
    public class VisualTests : CanvasTests
    {
        private void Drag(float x0, float y0, float x1, float y1)
        {
            container.HandMouseDown(Mouse(x0, y0));
            container.HandMouseMove(Mouse(x1, y1));
            container.HandMouseUp(Mouse(x1, y1));
        }

        /// <summary>Paints the canvas and returns the dark pixels of a rectangle in millimetres as '#'.</summary>
        private string Shot(RectangleF mm)
        {
            Paint();
            System.Text.StringBuilder shot = new System.Text.StringBuilder();
            for (int y = (int)(mm.Top * 4); y < (int)(mm.Bottom * 4); y++)
            {
                for (int x = (int)(mm.Left * 4); x < (int)(mm.Right * 4); x++)
                {
                    shot.Append(bitmap.GetPixel(x, y).GetBrightness() < 0.5f ? '#' : '.');
                }
            }
            return shot.ToString();
        }

        [Fact]
        public void TextCreatedAtAPointIsDrawnWithItsText()
        {
            ActiveElement text = Create(typeof(Text), 10, 10);

            Assert.IsType<Text>(text);
            Assert.Equal(new LengthPoint(10, 10), text.Location);
            Assert.Contains("#", Shot(new RectangleF(10, 10, 30, 10)));
            ((Text)text).Text = "";
            Assert.DoesNotContain("#", Shot(new RectangleF(10, 10, 30, 10)));
        }

        [Fact]
        public void ClickSelectsAndDragMovesBySnappedSteps()
        {
            ActiveElement text = Create(typeof(Text), 10, 10);
            text.IsSelected = false;

            // The drag is 7.25 mm by 4.75 mm; the element lands on the 1 mm grid.
            Drag(15, 13, 22.25f, 17.75f);

            Assert.True(text.IsSelected);
            Assert.Same(text, container.SelectedElement);
            Assert.Equal(new LengthPoint(17, 15), text.Location);
        }

        [Fact]
        public void RotateHandleTurnsTheElementBySnappedAngle()
        {
            // A circle keeps its rotate handle off (turning it changes nothing), so the handle is
            // taken on a text box: 30 by 10 at (10, 10), turning about its centre (25, 15), its
            // handle on the diagonal 1.1 times out, at (43, 21).
            ActiveElement text = Create(typeof(Text), 10, 10);
            double turn = 40.0 / 180 * System.Math.PI;
            double x = 18 * System.Math.Cos(turn) - 6 * System.Math.Sin(turn);
            double y = 18 * System.Math.Sin(turn) + 6 * System.Math.Cos(turn);

            Drag(43, 21, (float)(25 + x), (float)(15 + y));

            // 40 degrees snaps to 39.375, seven steps of 5.625 degrees.
            Assert.Equal(39.375, text.Angle, 3);
            Assert.Equal(new LengthSize(30, 10), new LengthSize(System.Math.Round(text.Size.Width, 6), System.Math.Round(text.Size.Height, 6)));
        }

        [Fact]
        public void SizeHandleDraggedToEqualSidesMakesASquare()
        {
            // The text box is 30 by 10 at (10, 10); its bottom right-hand handle is dragged to (30, 30).
            ActiveElement text = Create(typeof(Text), 10, 10);

            Drag(40, 20, 30, 30);

            Assert.Equal(new LengthSize(20, 20), new LengthSize(System.Math.Round(text.Size.Width, 6), System.Math.Round(text.Size.Height, 6)));
        }

        [Fact]
        public void AJoinedDetailBandDrawsItsFirstMatchingRowOnItsFirstLine()
        {
            using (GoodsDatabase goods = new GoodsDatabase("a"))
            {
                using (System.Data.Odbc.OdbcConnection c = new System.Data.Odbc.OdbcConnection(goods.Connection))
                {
                    c.Open();
                    new System.Data.Odbc.OdbcCommand("create table Lines (Good text)", c).ExecuteNonQuery();
                    System.Data.Odbc.OdbcCommand insert = new System.Data.Odbc.OdbcCommand("insert into Lines (Good) values (?)", c);
                    insert.Parameters.Add("good", System.Data.Odbc.OdbcType.Text);
                    foreach (string good in new[] { "b", "a", "a" })
                    {
                        insert.Parameters[0].Value = good;
                        insert.ExecuteNonQuery();
                    }
                }
                goods.Link();
                Fennerel.Data.ODBCDataSourceForm form = new Fennerel.Data.ODBCDataSourceForm();
                form.Dsn = goods.Connection;
                form.TableName = "Lines";
                form.LinkDataSource();
                container.MainDataSource = "Goods";
                container.JoinItems.Add(new Fennerel.Data.JoinItem("Goods", "Name", "Lines", "Good"));
                DetailContainer band = new DetailContainer(new PointF(10, 10), false);
                container.AddElement(band);
                band.MainDataSource = "Lines";
                Fennerel.Visual.Elements.Rectangle row = new Fennerel.Visual.Elements.Rectangle(new PointF(0, 1), false);
                row.Size = new LengthSize(20, 3);
                band.AddElement(row);

                // The first line row ("b") fails the join with "a"; the two that match fill the
                // band's first two 5 mm lines, from 11 mm down.
                System.Drawing.Rectangle ink = Ink(color => color.GetBrightness() < 0.5f);

                Assert.Equal(11 * 4, ink.Top);
            }
        }

        [Fact]
        public void AutoTextStepsASerialNumberAcrossACarry()
        {
            AutoText serial = new AutoText();
            serial.RuleString = "C2N3+1";
            serial.BaseString = "AB099";

            Assert.Equal("AB099", serial.BuldingAutoText(0));
            Assert.Equal("AB100", serial.BuldingAutoText(1));
        }
    }
}
