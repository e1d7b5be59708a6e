using System;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Forms.Properties;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// 添加列窗口：输入新列的名称
    /// </summary>
    public class AddColumnForm : Form
    {
        private TextBox textBoxName = new TextBox();

        public AddColumnForm()
        {
            Label label = new Label();
            label.Text = Resources.DataSourcePanel_NewColumn;
            label.AutoSize = true;
            label.Location = new Point(12, 15);
            textBoxName.Location = new Point(12, 35);
            textBoxName.Width = 260;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(116, 70);
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(197, 70);

            this.Text = Resources.DataSourcePanel_NewColumn;
            this.ClientSize = new Size(284, 105);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = ok;
            this.CancelButton = cancel;
            this.Controls.Add(label);
            this.Controls.Add(textBoxName);
            this.Controls.Add(ok);
            this.Controls.Add(cancel);
        }

        /// <summary>
        /// 新列的名称
        /// </summary>
        public string ColunmName
        {
            get { return textBoxName.Text.Trim(); }
            set { textBoxName.Text = value; }
        }
    }
}
