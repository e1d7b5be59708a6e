/*
 * Draws a small caption-style button whose glyph (arrows, close cross, min/max bar, menu squares
 * or a T-shaped "sprig") is picked by Type, over a background set by a private hover/selection
 * state. Mouse enter and leave move that state between None and WillSelect, and a click toggles
 * Selected only when Type is Sprig. Each state or Type change calls Invalidate, so OnPaint redraws
 * from the current state and Type. InitializeComponent runs from the constructor and anchors the
 * control to the top-right corner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms.Design;

namespace Fennerel.Forms
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class Fastener : Control
    {
        public Fastener()
        {
            InitializeComponent();
        }




        /// <summary>
        /// Starts as None (the enum default). Only OnMouseEnter, OnMouseLeave and OnClick for a
        /// Sprig change it, and OnPaint reads it to choose the background.
        /// </summary>
        FastenerState flagState;

        /// <summary>
        /// Starts as Close. The setter invalidates, so a new glyph shows on the next paint.
        /// </summary>
        FastenerType _Type = FastenerType.Close;
        public FastenerType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
                this.Invalidate();
            }
        }




        /// <summary>
        /// The control starts at 16x16 unless the designer or caller gives another size.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(16, 16);
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Width and height are one less than the control because DrawRectangle draws one pixel
            // past the given size, which keeps the right and bottom border lines visible.
            Rectangle rect = new Rectangle(0, 0, this.Size.Width - 1, this.Size.Height - 1);
            // At 16x16 the outer rect is (0,0,15,15) and shrinking it by 3 on each side gives a
            // glyph box r of (3,3,9,9), with right and bottom at 12.
            Rectangle r = Rectangle.Inflate(rect, -3, -3);
            // The pen width scales with the glyph box and uses integer division: at 16x16 it is
            // (9+9)/8 = 2. Below about 8x8 the box becomes too small and the width falls to 0.
            Pen p = new Pen(SystemColors.MenuText, (r.Width + r.Height) / 8);
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            // Selected and WillSelect share the same light fill with a blue outline, so hover and
            // selection look alike. None gets only a gray outline.
            switch (this.flagState)
            {
                case FastenerState.None:
                    e.Graphics.DrawRectangle(Pens.Gray, rect);
                    break;
                case FastenerState.Selected:
                    e.Graphics.FillRectangle(Brushes.AliceBlue, rect);
                    e.Graphics.DrawRectangle(Pens.Blue, rect);
                    break;
                case FastenerState.WillSelect:
                    e.Graphics.FillRectangle(Brushes.AliceBlue, rect);
                    e.Graphics.DrawRectangle(Pens.Blue, rect);
                    break;
            }
            // All glyph points come from r. Midpoints use integer division, so at 16x16 the centre
            // is (3+12)/2 = 7 on both axes.
            switch (this.Type)
            {
                case FastenerType.LeftArrow:
                    e.Graphics.DrawLine(p, r.Left, (r.Top + r.Bottom) / 2, r.Right, (r.Top + r.Bottom) / 2);
                    e.Graphics.DrawLine(p, r.Left, (r.Top + r.Bottom) / 2, (r.Left + r.Right) / 2, r.Top);
                    e.Graphics.DrawLine(p, r.Left, (r.Top + r.Bottom) / 2, (r.Left + r.Right) / 2, r.Bottom);
                    break;
                case FastenerType.RightArrow:
                    e.Graphics.DrawLine(p, r.Left, (r.Top + r.Bottom) / 2, r.Right, (r.Top + r.Bottom) / 2);
                    e.Graphics.DrawLine(p, (r.Left + r.Right) / 2, r.Top, r.Right, (r.Top + r.Bottom) / 2);
                    e.Graphics.DrawLine(p, (r.Left + r.Right) / 2, r.Bottom, r.Right, (r.Top + r.Bottom) / 2);
                    break;
                case FastenerType.Menu:
                    // The inner square is r shrunk by 3 more on each side. At 16x16 that gives
                    // (6,6,3,3), so the Menu glyph is two nested squares.
                    Rectangle r2 = Rectangle.Inflate(r, -3, -3);
                    e.Graphics.DrawRectangle(p, r);
                    e.Graphics.DrawRectangle(p, r2);
                    break;
                case FastenerType.Sprig:
                    // A top bar plus a vertical stem from its midpoint down to the bottom draws a
                    // T.
                    e.Graphics.DrawLine(p, r.Left, r.Top, r.Right, r.Top);
                    e.Graphics.DrawLine(p, (r.Left + r.Right) / 2, r.Top, (r.Left + r.Right) / 2, r.Bottom);
                    break;
                case FastenerType.Min:
                    e.Graphics.DrawLine(p, r.Left, r.Bottom, r.Right, r.Bottom);
                    break;
                case FastenerType.Max:
                    e.Graphics.DrawLine(p, r.Left, r.Top, r.Right, r.Top);
                    break;
                case FastenerType.Close:
                    e.Graphics.DrawLine(p, r.Left, r.Top, r.Right, r.Bottom);
                    e.Graphics.DrawLine(p, r.Left, r.Bottom, r.Right, r.Top);
                    break;
            }
        }
        /// <summary>
        /// Only a Sprig acts as a toggle, switching between Selected and None. Because base.OnClick
        /// runs after the change, Click handlers already see the new state. Other types just raise
        /// Click.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (this.Type == FastenerType.Sprig)
            {
                if (this.flagState != FastenerState.Selected)
                {
                    this.flagState = FastenerState.Selected;
                }
                else
                {
                    this.flagState = FastenerState.None;
                }
                this.Invalidate();
            }
            base.OnClick(e);
        }
        /// <summary>
        /// Hovering only lifts None to WillSelect. A selected Sprig keeps its Selected state while
        /// the pointer is over it.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (this.flagState == FastenerState.None)
            {
                this.flagState = FastenerState.WillSelect;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Leaving reverts only WillSelect, so a Sprig selected by a click stays selected after the
        /// pointer leaves.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.flagState == FastenerState.WillSelect)
            {
                this.flagState = FastenerState.None;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The control is anchored top-right with a 1-pixel margin. ResumeLayout(false) restores
        /// layout without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.Margin = new Padding(1);
            this.ResumeLayout(false);
        }
    }
}
