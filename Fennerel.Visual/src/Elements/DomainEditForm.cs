using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 编辑元素内容（可含以 &lt;&gt; 括起的域）的对话框。
    /// </summary>
    public class DomainEditForm : Form
    {
        private TextBox textContent = new TextBox();

        public DomainEditForm()
        {
            Button buttonOK = new Button();
            Button buttonCancel = new Button();
            this.textContent.Multiline = true;
            // Enter adds a new line inside the box.
            this.textContent.AcceptsReturn = true;
            this.textContent.ScrollBars = ScrollBars.Vertical;
            this.textContent.SetBounds(8, 8, 360, 160);
            // The text box grows with the form while the buttons stay pinned to the bottom-right
            // corner.
            this.textContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonOK.Text = "OK";
            // On a modal form this button closes it with OK without needing a click handler.
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(212, 176, 75, 23);
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(293, 176, 75, 23);
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.Controls.Add(this.textContent);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            // Escape closes the dialog with DialogResult.Cancel.
            this.CancelButton = buttonCancel;
            // These sizes fit the bounds above. Width 376 is 8 + 360 + 8 around the text box.
            // Height 207 is the buttons' top at 176, plus their height of 23, plus an 8 margin.
            this.ClientSize = new Size(376, 207);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = Properties.Resources.Text_Content;
        }

        /// <summary>
        /// 获取或设置编辑的内容。
        /// </summary>
        public string Content
        {
            get { return this.textContent.Text; }
            set { this.textContent.Text = value; }
        }
    }
}
