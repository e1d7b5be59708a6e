using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms
{
    /// <summary>
    /// A toolbox strip of ToolBoxStripButtons of which at most one is checked: the current
    /// operate. A click checks the clicked button; setting the operate to one no button has (the
    /// DefaultOperate) unchecks them all.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class TooBoxToolStrip : ToolStrip
    {
        private string _CurrentOperate;
        /// <summary>
        /// The OperateCode of the chosen tool; null until one is chosen.
        /// </summary>
        public string CurrentOperate
        {
            get
            {
                return this._CurrentOperate;
            }
            set
            {
                // Only the button with the same OperateCode stays checked.
                foreach (ToolStripItem item in this.Items)
                {
                    ToolBoxStripButton button = item as ToolBoxStripButton;
                    if (button != null)
                    {
                        button.Checked = value != null && button.OperateCode == value;
                    }
                }
                if (this._CurrentOperate != value)
                {
                    this._CurrentOperate = value;
                    this.OnCurrentOperateChanged(new EventArgs());
                }
            }
        }

        private string _DefaultOperate = "Default";
        /// <summary>
        /// The operate that stands for no tool chosen.
        /// </summary>
        [DefaultValue("Default")]
        public string DefaultOperate
        {
            get { return this._DefaultOperate; }
            set { this._DefaultOperate = value; }
        }

        /// <summary>
        /// Raised when CurrentOperate changes.
        /// </summary>
        public event EventHandler CurrentOperateChanged;

        protected virtual void OnCurrentOperateChanged(EventArgs e)
        {
            if (this.CurrentOperateChanged != null)
            {
                this.CurrentOperateChanged(this, e);
            }
        }

        /// <summary>
        /// Every added toolbox button is hooked up so that clicking it makes its operate current.
        /// </summary>
        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            ToolBoxStripButton button = e.Item as ToolBoxStripButton;
            if (button != null)
                button.Click += new EventHandler(ToolBoxButton_Click);
            base.OnItemAdded(e);
        }

        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            ToolBoxStripButton button = e.Item as ToolBoxStripButton;
            if (button != null)
                button.Click -= new EventHandler(ToolBoxButton_Click);
            base.OnItemRemoved(e);
        }

        private void ToolBoxButton_Click(object sender, EventArgs e)
        {
            this.CurrentOperate = ((ToolBoxStripButton)sender).OperateCode;
        }
    }
}
