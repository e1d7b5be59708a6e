/*
 * A button that draws a small downward triangle near its right edge and, when clicked, opens its
 * ContextMenuStrip just below itself, so it acts as a drop-down menu button.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Fennerel.Forms
{
    public class DropButton : Button
    {
        public DropButton()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var points = new Point[3];
            // The triangle is 8 pixels wide, ends 8 pixels short of the right edge and points down
            // 4 pixels. For a 100 by 24 button its corners are (84,10), (92,10) and (88,14).
            points[0] = new Point(ClientRectangle.Width - 18 + 2, (ClientRectangle.Height - 4) / 2);
            points[1] = new Point(ClientRectangle.Width - 18 + 2 + 8, (ClientRectangle.Height - 4) / 2);
            points[2] = new Point(ClientRectangle.Width - 18 + 2 + 4, (ClientRectangle.Height - 4) / 2 + 4);
            using (var foreBrush = new SolidBrush(ForeColor))
            {
                e.Graphics.FillPolygon(foreBrush, points);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (ContextMenuStrip != null)
            {
                ContextMenuStrip.Show(this, new System.Drawing.Point(0, Height), ToolStripDropDownDirection.BelowRight);
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Right-button presses skip the base handling.
            if (mevent.Button != MouseButtons.Right)
            {
                base.OnMouseDown(mevent);
            }
        }
    }
}
