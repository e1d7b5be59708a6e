using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    /// <summary>
    /// A toolbox button standing for one operate. Clicked on a TooBoxToolStrip it becomes the
    /// current operate; dragged, it carries its OperateCode as a string to the drop target.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class ToolBoxStripButton : ToolStripButton
    {
        private string _OperateCode;
        /// <summary>
        /// The operate the button stands for, the element kind a drop creates ("Text", "Code128").
        /// </summary>
        [DefaultValue(null)]
        public string OperateCode
        {
            get { return this._OperateCode; }
            set { this._OperateCode = value; }
        }

        private Cursor _DragCursor;
        /// <summary>
        /// The cursor shown while the button is dragged; the system drag cursors when null.
        /// </summary>
        [DefaultValue(null)]
        public Cursor DragCursor
        {
            get { return this._DragCursor; }
            set { this._DragCursor = value; }
        }

        private Cursor _Cursor;
        /// <summary>
        /// The cursor shown while the mouse is over the button.
        /// </summary>
        [DefaultValue(null)]
        public Cursor Cursor
        {
            get { return this._Cursor; }
            set { this._Cursor = value; }
        }

        /// <summary>
        /// The area around the press point the mouse must leave before a drag starts; empty when
        /// no press is pending.
        /// </summary>
        private Rectangle dragBox = Rectangle.Empty;

        /// <summary>
        /// The drag payload: the OperateCode as a string, which the drop target reads with
        /// GetData(typeof(string)).
        /// </summary>
        protected virtual IDataObject CreateDragData()
        {
            return new DataObject(this.OperateCode);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Size dragSize = SystemInformation.DragSize;
                this.dragBox = new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize);
            }
            base.OnMouseDown(e);
        }

        /// <summary>
        /// The drag runs through the strip that shows the button (ToolStripItem.DoDragDrop does
        /// nothing under Mono), so the strip's GiveFeedback sets the drag cursor.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            ToolStrip strip = this.Parent;
            if (e.Button == MouseButtons.Left && this.dragBox != Rectangle.Empty && !this.dragBox.Contains(e.X, e.Y) && strip != null)
            {
                this.dragBox = Rectangle.Empty;
                strip.GiveFeedback += new GiveFeedbackEventHandler(strip_GiveFeedback);
                strip.DoDragDrop(this.CreateDragData(), DragDropEffects.Copy | DragDropEffects.Move);
                strip.GiveFeedback -= new GiveFeedbackEventHandler(strip_GiveFeedback);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.dragBox = Rectangle.Empty;
            base.OnMouseUp(e);
        }

        private void strip_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if (this.DragCursor != null)
            {
                e.UseDefaultCursors = false;
                System.Windows.Forms.Cursor.Current = this.DragCursor;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (this.Cursor != null && this.Parent != null)
            {
                this.Parent.Cursor = this.Cursor;
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (this.Cursor != null && this.Parent != null)
            {
                this.Parent.ResetCursor();
            }
            base.OnMouseLeave(e);
        }
    }
}
