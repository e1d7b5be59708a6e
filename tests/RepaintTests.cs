using System.Drawing;
using System.Windows.Forms;
using Fennerel.WorkLayers.Label;
using Xunit;

namespace Fennerel.Tests
{
    /// <summary>
    /// Repaints of part of the label view: the area the view invalidates when an element
    /// changes is painted alone, clipped to it, as a window system paints it.
    /// </summary>
    public class RepaintTests
    {
        private class PartView : LabelView
        {
            /// <summary>The sheet creates the element at the first move and sizes it with the next.</summary>
            public void Drag(Point from, Point to)
            {
                this.OnMouseDown(new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                this.OnMouseMove(new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 0, from.X + 1, from.Y + 1, 0));
                this.OnMouseMove(new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            }

            public void Release(Point at)
            {
                this.OnMouseUp(new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0));
            }

            public void PaintPart(Graphics g, System.Drawing.Rectangle clip)
            {
                this.OnPaint(new PaintEventArgs(g, clip));
            }
        }

        [Fact]
        public void ACircleDrawnWithTheToolShowsInTheRepaintOfTheAreaItInvalidates()
        {
            using (Form form = new Form())
            {
                form.ClientSize = new Size(600, 400);
                PartView view = new PartView();
                view.Dock = DockStyle.Fill;
                form.Controls.Add(view);
                view.Document = view.NewDocument();
                form.Show();
                Application.DoEvents();

                // The toolbox's Circle tool, then a drag on the label.
                OperateInfo tool = new OperateInfo("Circle");
                view.SendOperate(tool);
                tool.Command = "Create";
                Point from = new Point(view.VerticalScale.Right + 30, view.HorizontalScale.Bottom + 20);
                Point to = from + new Size(80, 60);
                System.Drawing.Rectangle invalid = System.Drawing.Rectangle.Empty;
                view.Invalidated += delegate(object sender, InvalidateEventArgs e) { invalid = e.InvalidRect; };
                view.Drag(from, to);
                view.Release(to);

                using (Bitmap bitmap = new Bitmap(view.Width, view.Height))
                {
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.Clear(view.BackColor);
                        g.SetClip(invalid);
                        view.PaintPart(g, invalid);
                    }
                    // The label's white fills most of the area and the circle's outline is drawn in it.
                    int white = 0, dark = 0;
                    for (int x = invalid.Left; x < invalid.Right; x++)
                        for (int y = invalid.Top; y < invalid.Bottom; y++)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            if (c.R == 255 && c.G == 255 && c.B == 255)
                                white++;
                            else if (c.GetBrightness() < 0.3f)
                                dark++;
                        }
                    Assert.True(white > invalid.Width * invalid.Height / 2);
                    Assert.True(dark > 100);
                }
            }
        }
    }
}
