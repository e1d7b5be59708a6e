using System;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Forms.Properties;

namespace Fennerel.Forms
{
	/// <summary>
	/// 添加自定义纸张窗口：输入纸张名称和宽、高（毫米）。
	/// </summary>
	public class AddPaperSizeForm : Form
	{
		private Label labelName;
		private TextBox textBoxName;
		private Label labelWidth;
		private NumericUpDown numericUpDownWidth;
		private Label labelHeight;
		private NumericUpDown numericUpDownHeight;
		private Button buttonOK;
		private Button buttonCancel;

		public AddPaperSizeForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 获取输入的纸张。
		/// </summary>
		public Fennerel.Forms.Drawing.PaperSize PaperSize
		{
			// Builds a new PaperSize on each read from the current control values. The name is
			// taken untrimmed, and RawKind stays zero.
			get
			{
				Fennerel.Forms.Drawing.PaperSize paperSize = new Fennerel.Forms.Drawing.PaperSize(new SizeF((float)numericUpDownWidth.Value, (float)numericUpDownHeight.Value));
				paperSize.PaperName = textBoxName.Text;
				return paperSize;
			}
		}

		/// <summary>
		/// 以确定关闭时检查名称和大小，不合格时显示原因并留在窗口中。
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Only an OK close is checked; Cancel and the close box always close the window.
			if (this.DialogResult == DialogResult.OK)
			{
				string error = null;
				// A whitespace-only name counts as empty. Only the first failing check is
				// reported, and zero fails the size checks as well.
				if (string.IsNullOrEmpty(textBoxName.Text.Trim()))
				{
					error = Resources.AddPaperSizeForm_PaperSizeNameNotEmpty;
				}
				else if (numericUpDownWidth.Value <= 0)
				{
					error = Resources.AddPaperSizeForm_PaperSizeWidthLessThan0;
				}
				else if (numericUpDownHeight.Value <= 0)
				{
					error = Resources.AddPaperSizeForm_PaperSizeHeightLessThan0;
				}
				if (error != null)
				{
					MessageBox.Show(error);
					// Setting Cancel before base.OnClosing lets Closing handlers see the refusal.
					e.Cancel = true;
				}
			}
			base.OnClosing(e);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddPaperSizeForm));
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelWidth = new System.Windows.Forms.Label();
			this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
			this.labelHeight = new System.Windows.Forms.Label();
			this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
			this.SuspendLayout();
			// 
			// labelName
			// 
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			// 
			// textBoxName
			// 
			resources.ApplyResources(this.textBoxName, "textBoxName");
			this.textBoxName.Name = "textBoxName";
			// 
			// labelWidth
			// 
			resources.ApplyResources(this.labelWidth, "labelWidth");
			this.labelWidth.Name = "labelWidth";
			// 
			// numericUpDownWidth
			// 
			this.numericUpDownWidth.DecimalPlaces = 1;
			resources.ApplyResources(this.numericUpDownWidth, "numericUpDownWidth");
			this.numericUpDownWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.Value = new decimal(new int[] { 100, 0, 0, 0 });
			// 
			// labelHeight
			// 
			resources.ApplyResources(this.labelHeight, "labelHeight");
			this.labelHeight.Name = "labelHeight";
			// 
			// numericUpDownHeight
			// 
			this.numericUpDownHeight.DecimalPlaces = 1;
			resources.ApplyResources(this.numericUpDownHeight, "numericUpDownHeight");
			this.numericUpDownHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownHeight.Name = "numericUpDownHeight";
			this.numericUpDownHeight.Value = new decimal(new int[] { 100, 0, 0, 0 });
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.Name = "buttonOK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.Name = "buttonCancel";
			// 
			// AddPaperSizeForm
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelWidth);
			this.Controls.Add(this.numericUpDownWidth);
			this.Controls.Add(this.labelHeight);
			this.Controls.Add(this.numericUpDownHeight);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddPaperSizeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
