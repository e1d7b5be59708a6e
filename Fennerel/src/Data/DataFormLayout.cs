using System;
using System.Drawing;
using System.Windows.Forms;

namespace Fennerel.Data {
    /// <summary>
    /// 数据源对话框的简单布局：每行一个标签和一个控件，底部是确定和取消按钮
    /// </summary>
    internal static class DataFormLayout {
        /// <summary>
        /// labels and controls are paired by index, so labels needs at least as many entries as
        /// controls. The OK button gets no DialogResult, so the ok handler alone decides whether
        /// the dialog closes, by setting the form's DialogResult.
        /// </summary>
        public static void Build(Form form, string[] labels, Control[] controls, EventHandler ok) {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            for (int i = 0; i < controls.Length; i++) {
                Label label = new Label();
                label.Text = labels[i];
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                controls[i].Dock = DockStyle.Fill;
                // Single-line boxes keep one line; a grid or a multi-line box takes the rest.
                bool oneLine = !(controls[i] is DataGridView) && !(controls[i] is TextBox && ((TextBox)controls[i]).Multiline);
                table.RowStyles.Add(oneLine ? new RowStyle(SizeType.Absolute, 28) : new RowStyle(SizeType.Percent, 100));
                table.Controls.Add(label, 0, i);
                table.Controls.Add(controls[i], 1, i);
            }
            Button buttonOK = new Button();
            buttonOK.Name = "buttonOK";
            buttonOK.Text = "OK";
            buttonOK.Click += ok;
            Button buttonCancel = new Button();
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 35;
            // With right-to-left flow the first control added sits rightmost, so Cancel ends up on
            // the right and OK to its left.
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            // The fill table is added before the bottom strip so that the strip is docked first
            // and the table takes only the space left above it.
            form.Controls.Add(table);
            form.Controls.Add(buttons);
            form.AcceptButton = buttonOK;
            form.CancelButton = buttonCancel;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterParent;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.ShowInTaskbar = false;
            // 30 pixels per row plus 45 for the button strip: two rows give a client height of
            // 105. Callers may set ClientSize again afterwards.
            form.ClientSize = new Size(420, controls.Length * 30 + 45);
        }
    }
}
