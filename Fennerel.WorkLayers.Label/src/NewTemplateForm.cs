/*
 * Dialog that collects the settings for a new label template: printer, paper size, margins, label
 * size, label counts and gaps, and an optional background image. Its read-only properties read
 * these values straight from the controls. When the form is shown, the installed printers fill the
 * printer list, and each printer change rebinds the paper list to that printer's paper sizes,
 * which in turn writes the paper width and height into their editors. Choosing the label-printer
 * or common-printer radio button loads a preset layout, and entering an editor highlights the
 * matching part of the two preview diagrams. Closing with OK is cancelled until a printer type and
 * a listed paper are chosen, and balloon tips queued on Application.Idle point at the missing
 * input.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Fennerel;
using Fennerel.Measurement;
using Fennerel.Forms.Drawing;
using Fennerel.WorkLayers.Label.Properties;
using PaperSize = System.Drawing.Printing.PaperSize;

namespace Fennerel.WorkLayers.Label
{
	/// <summary>
	/// 新建模版窗口。
	/// </summary>
	[System.Reflection.Obfuscation(ApplyToMembers = false, Exclude = true)]
	public class NewTemplateForm : Form
	{
		//已经显示过打印机参数窗口的标记。
		bool isShowedPrintingPreferences = false;

		/// <summary>
		/// 获取纸张边距。
		/// </summary>
		public Fennerel.Measurement.LengthMargins Margins
		{
			get
			{
				// Builds the margins in left, right, top, bottom order from the four margin
				// editors, converting each decimal value to double.
				return new Fennerel.Measurement.LengthMargins((double)numericUpDownLeft.Value
					, (double)numericUpDownRight.Value
					, (double)numericUpDownTop.Value
					, (double)numericUpDownDown.Value);
			}
		}

		/// <summary>
		/// 获取纸张。
		/// </summary>
		public Fennerel.Forms.Drawing.PaperSize PaperSize
		{
			get
			{
				// Starts from a default paper size that both branches below replace.
				Fennerel.Forms.Drawing.PaperSize paperSize = new Fennerel.Forms.Drawing.PaperSize();
				// With no printer paper selected, a custom size is built from the width and height
				// editors. Otherwise the selected printer paper is wrapped and tagged with the
				// chosen printer's name. OnClosing refuses OK without a listed paper, so when the
				// dialog accepts OK the second branch is the one taken.
				if (!(this.comboBoxPaperSizeName.SelectedItem is PaperSize))
				{
					paperSize = new Fennerel.Forms.Drawing.PaperSize(new SizeF((float)numericUpDownWidth.Value
						, (float)numericUpDownHeight.Value));
				}
				else
				{
					paperSize = new Fennerel.Forms.Drawing.PaperSize(this.comboBoxPaperSizeName.SelectedItem as PaperSize);
					paperSize.PrinterName = comboBoxAvailablePrinters.SelectedItem as string;
				}
				return paperSize;
			}
		}

		public float LabelWidth
		{
			get
			{
				// The label size editors are filled by the printer-type presets and become
				// editable once a type is chosen.
				return (float)numericUpDownLabelWidth.Value;
			}
		}

		public float LabelHeight
		{
			get
			{
				return (float)numericUpDownLabelHeight.Value;
			}
		}

		public int HorizontalAmount
		{
			get
			{
				// Casts the editor's decimal to int; this is the count that the preview shows by
				// highlighting cells 1, 2 and 3.
				return (int)numericUpDownLabelHorAmount.Value;
			}
		}

		public int VerticalAmount
		{
			get
			{
				// Casts the editor's decimal to int; the label-printer preset locks this count at
				// 1.
				return (int)numericUpDownLabelVerAmount.Value;
			}
		}

		public float HorInterspace
		{
			get
			{
				return (float)numericUpDownHorInterspace.Value;
			}
		}

		public float VerInterspace
		{
			get
			{
				return (float)numericUpDownVerInterspace.Value;
			}
		}

		public bool IsGray
		{
			get
			{
				// The designer checks this box, so the default is true.
				return checkBoxBackgroundIsGray.Checked;
			}
		}

		public string ImageFileName
		{
			get
			{
				// The text box is read-only, so only buttonBrowse_Click changes this path, and
				// only after the image has loaded.
				return textBoxFile.Text;
			}
		}

		/// <summary>
		/// Shared by the printer-change, printing-preferences, drop-down and add-paper handlers.
		/// Each of them sets PrinterName (or relies on the last value set) before reading
		/// PaperSizes, because that list reflects the named printer.
		/// </summary>
		PrinterSettings printerSettings=new PrinterSettings();

		/// <summary>
		/// 新建模版窗口构造函数。
		/// </summary>
		public NewTemplateForm()
		{
			InitializeComponent();

			// Both radio buttons share one handler. It reads their Checked state rather than the
			// sender, so the result is the same whichever button raised the event.
			this.radioButtonLabelPrinter.CheckedChanged += new EventHandler(PrinterType_CheckedChanged);
			this.radioButtonCommonPrinter.CheckedChanged += new EventHandler(PrinterType_CheckedChanged);

		}

		void PrinterType_CheckedChanged(object sender, EventArgs e)
		{
			// Label-printer preset: shows the roll preview and sets a 50 by 30 label, two labels
			// across with a gap of 2, side margins of 2 and top and bottom margins of 1. The
			// vertical gap is locked at 0 and the row count at 1, so the layout stays one row.
			if (this.radioButtonLabelPrinter.Checked)
			{
				this.panelLabel.Visible = true;
				this.panelPaper.Visible = false;
				this.numericUpDownLabelWidth.Value = 50m;
				this.numericUpDownLabelHeight.Value = 30m;
				this.numericUpDownVerInterspace.ReadOnly = true;
				this.numericUpDownVerInterspace.Value = 0;
				this.numericUpDownLabelVerAmount.ReadOnly = true;
				this.numericUpDownLabelVerAmount.Value = 1;
				this.numericUpDownLabelHorAmount.Value = 2;
				this.numericUpDownLeft.Value = 2;
				this.numericUpDownRight.Value = 2;
				this.numericUpDownTop.Value = 1;
				this.numericUpDownDown.Value = 1;
				this.numericUpDownHorInterspace.Value = 2;
				this.numericUpDownLeft.ReadOnly = false;
				this.numericUpDownRight.ReadOnly = false;
				this.numericUpDownTop.ReadOnly = false;
				this.numericUpDownDown.ReadOnly = false;
				this.numericUpDownLabelWidth.ReadOnly = false;
				this.numericUpDownLabelHeight.ReadOnly = false;
				this.numericUpDownLabelHorAmount.ReadOnly = false;
				this.numericUpDownHorInterspace.ReadOnly = false;
			}
			else if (this.radioButtonCommonPrinter.Checked)
			{
				// Sheet preset: shows the sheet preview and lays out 3 across by 7 down of 63.4 by
				// 39.6 labels with margins of 10 and no gaps. For example, 3 × 63.4 = 190.2 across
				// and 7 × 39.6 = 277.2 down before margins. Here the vertical gap and row count
				// can be edited too.
				this.panelLabel.Visible = false;
				this.panelPaper.Visible = true;
				this.numericUpDownLabelWidth.Value = 63.4m;
				this.numericUpDownLabelHeight.Value = 39.6m;
				this.numericUpDownVerInterspace.ReadOnly = false;
				this.numericUpDownVerInterspace.Value = 0;
				this.numericUpDownLabelVerAmount.ReadOnly = false;
				this.numericUpDownLabelVerAmount.Value = 7;
				this.numericUpDownLabelHorAmount.Value = 3;
				this.numericUpDownLeft.Value = 10;
				this.numericUpDownRight.Value = 10;
				this.numericUpDownTop.Value = 10;
				this.numericUpDownDown.Value = 10;
				this.numericUpDownHorInterspace.Value = 0;
				this.numericUpDownLeft.ReadOnly = false;
				this.numericUpDownRight.ReadOnly = false;
				this.numericUpDownTop.ReadOnly = false;
				this.numericUpDownDown.ReadOnly = false;
				this.numericUpDownLabelWidth.ReadOnly = false;
				this.numericUpDownLabelHeight.ReadOnly = false;
				this.numericUpDownLabelHorAmount.ReadOnly = false;
				this.numericUpDownHorInterspace.ReadOnly = false;
			}
			else
			{
				// Reached when neither button is checked: every size editor is locked again. This
				// includes paper width and height, which neither preset unlocks because they are
				// filled from the selected paper.
				this.numericUpDownWidth.ReadOnly = true;
				this.numericUpDownHeight.ReadOnly = true;
				this.numericUpDownLeft.ReadOnly = true;
				this.numericUpDownRight.ReadOnly = true;
				this.numericUpDownTop.ReadOnly = true;
				this.numericUpDownDown.ReadOnly = true;
				this.numericUpDownLabelWidth.ReadOnly = true;
				this.numericUpDownLabelHeight.ReadOnly = true;
				this.numericUpDownLabelHorAmount.ReadOnly = true;
				this.numericUpDownLabelVerAmount.ReadOnly = true;
				this.numericUpDownHorInterspace.ReadOnly = true;
				this.numericUpDownVerInterspace.ReadOnly = true;
			}
			// After a preset is applied, both previews are reset to the state with the paper
			// highlighted.
			this.selectPaper();
		}

		/// <summary>
		/// 浏览图片文件。
		/// </summary>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			try
			{
				// The filter comes from resources and limits the dialog to image files.
				openFileDialog.Filter = Resources.NewExpressForm_AllImageFileFilter;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					// The path is written only after Image.FromFile succeeds, so a file that fails
					// to load leaves ImageFileName unchanged and the error goes to the message
					// box.
					this.pictureBox.Image = Image.FromFile(openFileDialog.FileName);
					this.textBoxFile.Text = openFileDialog.FileName;
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		/// <summary>
		/// 当窗体关闭前。
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Only an OK result is checked; closing with Cancel or the close box skips the checks.
			if (this.DialogResult == DialogResult.OK)
			{
				try
				{
					// The printer type is checked before the paper, so with both missing only the
					// printer-type message and tip appear. The thrown exception carries the
					// message to the catch, which shows it and sets Cancel so the dialog stays
					// open.
					if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
					{
						ShowSelectPrinterTypeTip();
						throw new Exception(Resources.NewTemplateForm_SelectPrinterType);
					}
					if (!(this.comboBoxPaperSizeName.SelectedItem is PaperSize))
					{
						// The paper tip is queued for the next idle moment of the message loop
						// instead of being shown inside the closing handler.
						Application.Idle += new EventHandler(PaperSizeNotEmpty_Idle);
						throw new Exception(Resources.NewExpressForm_PaperSizeNotEmpty);
					}
				}
				catch (Exception ee)
				{
					MessageBox.Show(ee.Message);
					e.Cancel = true;
				}
			}
		}

		void PaperSizeNotEmpty_Idle(object sender, EventArgs e)
		{
			this.toolTipShow.IsBalloon = true;
			// SetToolTip makes the combo box's hover text the same message. Show then pops a
			// balloon at offset 40, 8 from the combo box for 5000 ms.
			this.toolTipShow.SetToolTip(this.comboBoxPaperSizeName, Resources.NewExpressForm_SelectPaperSize);
			this.toolTipShow.Show(Resources.NewExpressForm_SelectPaperSize, this.comboBoxPaperSizeName, 40, 8, 5000);
			// Runs once per subscription. A new delegate removes the old one because delegates to
			// the same method on the same instance compare equal.
			Application.Idle -= new EventHandler(PaperSizeNotEmpty_Idle);
		}

		void NewExpressForm_Shown(object sender, EventArgs e)
		{
			try
			{
				// With no installed printers the list stays unbound, so nothing on this path fills
				// the paper list. Binding the printer names as strings is what lets the other
				// handlers read SelectedItem as string.
				if (PrinterSettings.InstalledPrinters != null && PrinterSettings.InstalledPrinters.Count >= 1)
				{
					comboBoxAvailablePrinters.DataSource = new BindingSource(PrinterSettings.InstalledPrinters, null);
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		/// <summary>
		/// 可用的打印机发生变更时。
		/// </summary>
		private void comboBoxAvailablePrinters_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// The current paper name is captured before rebinding, so the same paper can be
				// chosen again if the new printer offers it. For example, A4 chosen on one printer
				// stays A4 after switching to another printer that lists A4.
				string paperName = comboBoxPaperSizeName.SelectedValue as string;
				// PrinterName must be set before PaperSizes is read, because the list reflects the
				// named printer.
				printerSettings.PrinterName = comboBoxAvailablePrinters.SelectedItem as string;
				comboBoxPaperSizeName.DataSource = new BindingSource(printerSettings.PaperSizes, null);
				// PaperName is both the display and the value member, which is what SelectedValue
				// is matched against here and in the other handlers that rebind the list.
				comboBoxPaperSizeName.DisplayMember = "PaperName";
				comboBoxPaperSizeName.ValueMember = "PaperName";
				if (!String.IsNullOrEmpty(paperName))
				{
					comboBoxPaperSizeName.SelectedValue = paperName;
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		/// <summary>
		/// 纸张尺寸发生变更时。
		/// </summary>
		private void comboBoxPaperSizeName_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// Nothing changes when no printer paper is selected.
				PaperSize paperSize = comboBoxPaperSizeName.SelectedItem as PaperSize;
				if (paperSize != null)
				{
					SizeF formSize = new SizeF();
					try
					{
						// The printer's form size is tried first and is treated as millimetres
						// below. Any failure is swallowed, which leaves the empty SizeF that
						// selects the fallback.
						formSize = PrintAPI.GetFormSize(comboBoxAvailablePrinters.Text, paperSize.PaperName);
					}
					catch
					{
					}
					// The fallback uses the PaperSize dimensions, which are in hundredths of an
					// inch. For example, Letter's 850 by 1100 becomes 8.5 by 11 inches, then 215.9
					// by 279.4 millimetres. A form size of zero by zero also lands here, because
					// IsEmpty tests both sides.
					if (formSize.IsEmpty)
					{
						formSize = new SizeF(((UnitBase)UnitBase.LengthUnit).ConvertUnit("Inch", paperSize.Width * 0.01f, "Millimeter")
							, ((UnitBase)UnitBase.LengthUnit).ConvertUnit("Inch", paperSize.Height * 0.01f, "Millimeter"));
					}
					// Both sides are converted from millimetres to the current unit of
					// UnitBase.LengthUnit. A result above the editors' maximum of 99999 makes the
					// Value setter throw, and the outer catch reports it.
					numericUpDownWidth.Value = (decimal)((UnitBase)UnitBase.LengthUnit).ConvertUnit("Millimeter", formSize.Width, ((UnitBase)UnitBase.LengthUnit).Currnet);
					numericUpDownHeight.Value = (decimal)((UnitBase)UnitBase.LengthUnit).ConvertUnit("Millimeter", formSize.Height, ((UnitBase)UnitBase.LengthUnit).Currnet);
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void comboBoxAvailablePrinters_Enter(object sender, EventArgs e)
		{
			try
			{
				// Entering the printer list highlights the paper in the previews and shows the
				// printer-type tip if no type is chosen.
				selectPaper();
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		void ShowSelectPrinterTypeTip()
		{
			// Each call adds one Idle subscription and each run of the tip handler removes one, so
			// two calls before an idle moment show the balloon twice.
			Application.Idle += new EventHandler(ShowSelectPrinterTypeTip_Idle);
		}

		void ShowSelectPrinterTypeTip_Idle(object sender, EventArgs e)
		{
			this.toolTipShow.IsBalloon = true;
			this.toolTipShow.SetToolTip(this.radioButtonLabelPrinter, Resources.NewTemplateForm_SelectPrinterType);
			// Anchors the balloon to the label-printer radio button, the first of the two type
			// choices.
			this.toolTipShow.Show(Resources.NewTemplateForm_SelectPrinterType, this.radioButtonLabelPrinter, 50, 10, 5000);
			Application.Idle -= new EventHandler(ShowSelectPrinterTypeTip_Idle);
		}

		/// <summary>
		/// Puts both previews into the paper state: the sheet outline and the roll outline turn
		/// SeaGreen, every label cell turns white, and every margin and gap strip is hidden.
		/// </summary>
		void selectPaper()
		{
			panelPaper.BackColor = Color.SeaGreen;
			panelLabel1.BackColor = Color.White;
			panelLabel2.BackColor = Color.White;
			panelLabel3.BackColor = Color.White;
			panelLabel4.BackColor = Color.White;
			panelLabel5.BackColor = Color.White;
			panelLabel6.BackColor = Color.White;
			panelLabel7.BackColor = Color.White;
			panelLabel8.BackColor = Color.White;
			panelLabel9.BackColor = Color.White;
			panelLeft.Visible = false;
			panelRight.Visible = false;
			panelTop.Visible = false;
			panelBottom.Visible = false;
			panelVer1.Visible = false;
			panelVer2.Visible = false;
			panelHor1.Visible = false;
			panelHor2.Visible = false;
			panelLabel.BackColor = Color.White;
			panelLabelPaper.BackColor = Color.SeaGreen;
			panel6.BackColor = Color.White;
			panel7.BackColor = Color.White;
			panelLabel_1.BackColor = Color.White;
			panelLabel_2.BackColor = Color.White;
			panel10.BackColor = Color.White;
			panel11.BackColor = Color.White;
			panelLeft2.Visible = false;
			panelRight2.Visible = false;
			panelTop2.Visible = false;
			panelBottom2.Visible = false;
			panelHor1_1.Visible = false;
		}

		private void textBoxFile_Enter(object sender, EventArgs e)
		{
			try
			{
				// Also used by the grey checkbox and the browse button. It highlights only the
				// first cell of the sheet preview and hides its strips, and it leaves the roll
				// preview as it was.
				panelPaper.BackColor = Color.White;
				panelLabel1.BackColor = Color.SeaGreen;
				panelLabel2.BackColor = Color.White;
				panelLabel3.BackColor = Color.White;
				panelLabel4.BackColor = Color.White;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.White;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				panelLeft.Visible = false;
				panelRight.Visible = false;
				panelTop.Visible = false;
				panelBottom.Visible = false;
				panelVer1.Visible = false;
				panelVer2.Visible = false;
				panelHor1.Visible = false;
				panelHor2.Visible = false;
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownLeft_Enter(object sender, EventArgs e)
		{
			try
			{
				panelPaper.BackColor = Color.White;
				panelLabel1.BackColor = Color.White;
				panelLabel2.BackColor = Color.White;
				panelLabel3.BackColor = Color.White;
				panelLabel4.BackColor = Color.White;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.White;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				// Left margin: the left strip is shown in SeaGreen on both previews and every cell
				// and outline turns white, so only the margin stands out.
				panelLeft.Visible = true;
				panelLeft.BackColor = Color.SeaGreen;
				panelRight.Visible = false;
				panelTop.Visible = false;
				panelBottom.Visible = false;
				panelVer1.Visible = false;
				panelVer2.Visible = false;
				panelHor1.Visible = false;
				panelHor2.Visible = false;
				panelLabel.BackColor = Color.White;
				panelLabelPaper.BackColor = Color.White;
				panel6.BackColor = Color.White;
				panel7.BackColor = Color.White;
				panelLabel_1.BackColor = Color.White;
				panelLabel_2.BackColor = Color.White;
				panel10.BackColor = Color.White;
				panel11.BackColor = Color.White;
				panelLeft2.BackColor = Color.SeaGreen;
				panelLeft2.Visible = true;
				panelRight2.Visible = false;
				panelTop2.Visible = false;
				panelBottom2.Visible = false;
				panelHor1_1.Visible = false;
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownRight_Enter(object sender, EventArgs e)
		{
			try
			{
				panelPaper.BackColor = Color.White;
				panelLabel1.BackColor = Color.White;
				panelLabel2.BackColor = Color.White;
				panelLabel3.BackColor = Color.White;
				panelLabel4.BackColor = Color.White;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.White;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				panelLeft.Visible = false;
				// Right margin: same pattern, using the right strips of both previews.
				panelRight.Visible = true;
				panelRight.BackColor = Color.SeaGreen;
				panelTop.Visible = false;
				panelBottom.Visible = false;
				panelVer1.Visible = false;
				panelVer2.Visible = false;
				panelHor1.Visible = false;
				panelHor2.Visible = false;
				panelLabel.BackColor = Color.White;
				panelLabelPaper.BackColor = Color.White;
				panel6.BackColor = Color.White;
				panel7.BackColor = Color.White;
				panelLabel_1.BackColor = Color.White;
				panelLabel_2.BackColor = Color.White;
				panel10.BackColor = Color.White;
				panel11.BackColor = Color.White;
				panelLeft2.Visible = false;
				panelRight2.BackColor = Color.SeaGreen;
				panelRight2.Visible = true;
				panelTop2.Visible = false;
				panelBottom2.Visible = false;
				panelHor1_1.Visible = false;
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownTop_Enter(object sender, EventArgs e)
		{
			try
			{
				panelPaper.BackColor = Color.White;
				panelLabel1.BackColor = Color.White;
				panelLabel2.BackColor = Color.White;
				panelLabel3.BackColor = Color.White;
				panelLabel4.BackColor = Color.White;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.White;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				panelLeft.Visible = false;
				panelRight.Visible = false;
				// Top margin: same pattern, using the top strips of both previews.
				panelTop.Visible = true;
				panelTop.BackColor = Color.SeaGreen;
				panelBottom.Visible = false;
				panelVer1.Visible = false;
				panelVer2.Visible = false;
				panelHor1.Visible = false;
				panelHor2.Visible = false;
				panelLabel.BackColor = Color.White;
				panelLabelPaper.BackColor = Color.White;
				panel6.BackColor = Color.White;
				panel7.BackColor = Color.White;
				panelLabel_1.BackColor = Color.White;
				panelLabel_2.BackColor = Color.White;
				panel10.BackColor = Color.White;
				panel11.BackColor = Color.White;
				panelLeft2.Visible = false;
				panelRight2.Visible = false;
				panelTop2.BackColor = Color.SeaGreen;
				panelTop2.Visible = true;
				panelBottom2.Visible = false;
				panelHor1_1.Visible = false;
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownDown_Enter(object sender, EventArgs e)
		{
			try
			{
				panelPaper.BackColor = Color.White;
				panelLabel1.BackColor = Color.White;
				panelLabel2.BackColor = Color.White;
				panelLabel3.BackColor = Color.White;
				panelLabel4.BackColor = Color.White;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.White;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				panelLeft.Visible = false;
				panelRight.Visible = false;
				panelTop.Visible = false;
				// Bottom margin: same pattern, using the bottom strips of both previews.
				panelBottom.Visible = true;
				panelBottom.BackColor = Color.SeaGreen;
				panelVer1.Visible = false;
				panelVer2.Visible = false;
				panelHor1.Visible = false;
				panelHor2.Visible = false;
				panelLabel.BackColor = Color.White;
				panelLabelPaper.BackColor = Color.White;
				panel6.BackColor = Color.White;
				panel7.BackColor = Color.White;
				panelLabel_1.BackColor = Color.White;
				panelLabel_2.BackColor = Color.White;
				panel10.BackColor = Color.White;
				panel11.BackColor = Color.White;
				panelLeft2.Visible = false;
				panelRight2.Visible = false;
				panelTop2.Visible = false;
				panelBottom2.BackColor = Color.SeaGreen;
				panelBottom2.Visible = true;
				panelHor1_1.Visible = false;
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		/// <summary>
		/// The designer also attaches this handler to the label height editor, so width and height
		/// share one highlight: the first cell in each preview.
		/// </summary>
		private void numericUpDownLabelWidth_Enter(object sender, EventArgs e)
		{
			try
			{
				panelPaper.BackColor = Color.White;
				panelLabel1.BackColor = Color.SeaGreen;
				panelLabel2.BackColor = Color.White;
				panelLabel3.BackColor = Color.White;
				panelLabel4.BackColor = Color.White;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.White;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				panelLeft.Visible = false;
				panelRight.Visible = false;
				panelTop.Visible = false;
				panelBottom.Visible = false;
				panelVer1.Visible = false;
				panelVer2.Visible = false;
				panelHor1.Visible = false;
				panelHor2.Visible = false;
				panelLabel.BackColor = Color.White;
				panelLabelPaper.BackColor = Color.White;
				panel6.BackColor = Color.White;
				panel7.BackColor = Color.White;
				panelLabel_1.BackColor = Color.SeaGreen;
				panelLabel_2.BackColor = Color.White;
				panel10.BackColor = Color.White;
				panel11.BackColor = Color.White;
				panelLeft2.Visible = false;
				panelRight2.Visible = false;
				panelTop2.Visible = false;
				panelBottom2.Visible = false;
				panelHor1_1.Visible = false;
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownLabelHorAmount_Enter(object sender, EventArgs e)
		{
			try
			{
				panelPaper.BackColor = Color.White;
				// Labels across: cells 1, 2 and 3 of the sheet preview and both label cells of the
				// roll preview are highlighted.
				panelLabel1.BackColor = Color.SeaGreen;
				panelLabel2.BackColor = Color.SeaGreen;
				panelLabel3.BackColor = Color.SeaGreen;
				panelLabel4.BackColor = Color.White;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.White;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				panelLeft.Visible = false;
				panelRight.Visible = false;
				panelTop.Visible = false;
				panelBottom.Visible = false;
				panelVer1.Visible = false;
				panelVer2.Visible = false;
				panelHor1.Visible = false;
				panelHor2.Visible = false;
				panelLabel.BackColor = Color.White;
				panelLabelPaper.BackColor = Color.White;
				panel6.BackColor = Color.White;
				panel7.BackColor = Color.White;
				panelLabel_1.BackColor = Color.SeaGreen;
				panelLabel_2.BackColor = Color.SeaGreen;
				panel10.BackColor = Color.White;
				panel11.BackColor = Color.White;
				panelLeft2.Visible = false;
				panelRight2.Visible = false;
				panelTop2.Visible = false;
				panelBottom2.Visible = false;
				panelHor1_1.Visible = false;
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownLabelVerAmount_Enter(object sender, EventArgs e)
		{
			try
			{
				panelPaper.BackColor = Color.White;
				// Rows: cells 1, 4 and 7 of the sheet preview are highlighted, but only the first
				// cell of the roll preview, which has a single row.
				panelLabel1.BackColor = Color.SeaGreen;
				panelLabel2.BackColor = Color.White;
				panelLabel3.BackColor = Color.White;
				panelLabel4.BackColor = Color.SeaGreen;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.SeaGreen;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				panelLeft.Visible = false;
				panelRight.Visible = false;
				panelTop.Visible = false;
				panelBottom.Visible = false;
				panelVer1.Visible = false;
				panelVer2.Visible = false;
				panelHor1.Visible = false;
				panelHor2.Visible = false;
				panelLabel.BackColor = Color.White;
				panelLabelPaper.BackColor = Color.White;
				panel6.BackColor = Color.White;
				panel7.BackColor = Color.White;
				panelLabel_1.BackColor = Color.SeaGreen;
				panelLabel_2.BackColor = Color.White;
				panel10.BackColor = Color.White;
				panel11.BackColor = Color.White;
				panelLeft2.Visible = false;
				panelRight2.Visible = false;
				panelTop2.Visible = false;
				panelBottom2.Visible = false;
				panelHor1_1.Visible = false;
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownHorInterspace_Enter(object sender, EventArgs e)
		{
			try
			{
				panelPaper.BackColor = Color.White;
				panelLabel1.BackColor = Color.White;
				panelLabel2.BackColor = Color.White;
				panelLabel3.BackColor = Color.White;
				panelLabel4.BackColor = Color.White;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.White;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				panelLeft.Visible = false;
				panelRight.Visible = false;
				panelTop.Visible = false;
				panelBottom.Visible = false;
				// The horizontal gap is marked by the two Ver strips on the sheet preview and by
				// panelHor1_1 on the roll preview.
				panelVer1.Visible = true;
				panelVer1.BackColor = Color.SeaGreen;
				panelVer2.Visible = true;
				panelVer2.BackColor = Color.SeaGreen;
				panelHor1.Visible = false;
				panelHor2.Visible = false;
				panelLabel.BackColor = Color.White;
				panelLabelPaper.BackColor = Color.White;
				panel6.BackColor = Color.White;
				panel7.BackColor = Color.White;
				panelLabel_1.BackColor = Color.White;
				panelLabel_2.BackColor = Color.White;
				panel10.BackColor = Color.White;
				panel11.BackColor = Color.White;
				panelLeft2.Visible = false;
				panelRight2.Visible = false;
				panelTop2.Visible = false;
				panelBottom2.Visible = false;
				panelHor1_1.BackColor = Color.SeaGreen;
				panelHor1_1.Visible = true;
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownVerInterspace_Enter(object sender, EventArgs e)
		{
			try
			{
				panelPaper.BackColor = Color.White;
				panelLabel1.BackColor = Color.White;
				panelLabel2.BackColor = Color.White;
				panelLabel3.BackColor = Color.White;
				panelLabel4.BackColor = Color.White;
				panelLabel5.BackColor = Color.White;
				panelLabel6.BackColor = Color.White;
				panelLabel7.BackColor = Color.White;
				panelLabel8.BackColor = Color.White;
				panelLabel9.BackColor = Color.White;
				panelLeft.Visible = false;
				panelRight.Visible = false;
				panelTop.Visible = false;
				panelBottom.Visible = false;
				panelVer1.Visible = false;
				panelVer2.Visible = false;
				// The vertical gap is marked by the two Hor strips. This handler does not change
				// the roll preview.
				panelHor1.Visible = true;
				panelHor1.BackColor = Color.SeaGreen;
				panelHor2.Visible = true;
				panelHor2.BackColor = Color.SeaGreen;
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void comboBoxPaperSizeName_Enter(object sender, EventArgs e)
		{
			try
			{
				// Entering the paper list only highlights the paper; unlike the editors, it shows
				// no printer-type tip.
				selectPaper();
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownWidth_Enter(object sender, EventArgs e)
		{
			try
			{
				// Paper width and height are read-only, yet entering them still highlights the
				// paper and shows the printer-type tip when no type is chosen.
				selectPaper();
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void numericUpDownHeight_Enter(object sender, EventArgs e)
		{
			try
			{
				selectPaper();
				if (!radioButtonLabelPrinter.Checked && !radioButtonCommonPrinter.Checked)
				{
					ShowSelectPrinterTypeTip();
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void buttonPrintingPreferences_Click(object sender, EventArgs e)
		{
			try
			{
				string printerName = comboBoxAvailablePrinters.SelectedItem as string;
				// The printer's own preferences dialog is tried first. When it reports success,
				// the paper list is not rebuilt here but on the next drop-down, through
				// isShowedPrintingPreferences.
				if (Fennerel.Forms.Drawing.PrintAPI.ShowPrintingPreferences(printerName))
				{
					isShowedPrintingPreferences = true;
				}
				else
				{
					string paperName = comboBoxPaperSizeName.SelectedValue as string;
					// Otherwise the document properties dialog is shown. On success the paper list
					// is rebuilt at once and the previous paper is chosen again by name, as in the
					// printer-change handler.
					if (PrintAPI.ShowDocumentProperties(this, printerName))
					{
						printerSettings.PrinterName = comboBoxAvailablePrinters.SelectedItem as string;
						comboBoxPaperSizeName.DataSource = new BindingSource(printerSettings.PaperSizes, null);
						comboBoxPaperSizeName.DisplayMember = "PaperName";
						comboBoxPaperSizeName.ValueMember = "PaperName";
						if (paperName != null)
						{
							comboBoxPaperSizeName.SelectedValue = paperName;
						}
					}
				}

			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void comboBoxPaperSizeName_DropDown(object sender, EventArgs e)
		{
			try
			{
				// Clearing the flag means the paper list is rebuilt only once after the printing
				// preferences dialog. The current selection is not restored here.
				if (this.isShowedPrintingPreferences)
				{
					this.isShowedPrintingPreferences = false;
					printerSettings.PrinterName = comboBoxAvailablePrinters.SelectedItem as string;
					comboBoxPaperSizeName.DataSource = new BindingSource(printerSettings.PaperSizes, null);
					comboBoxPaperSizeName.DisplayMember = "PaperName";
					comboBoxPaperSizeName.ValueMember = "PaperName";
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		private void buttonAdd_Click(object sender, EventArgs e)
		{
			try
			{
				Fennerel.Forms.AddPaperSizeForm addPaperSizeForm = new Fennerel.Forms.AddPaperSizeForm();
				if (addPaperSizeForm.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// The new form is registered on the printer last assigned to
						// printerSettings, which follows the printer list through its change
						// handler. The list is then rebound and the new name selected.
						Fennerel.Forms.Drawing.PrintAPI.SetPrintForm(printerSettings.PrinterName, addPaperSizeForm.PaperSize.PaperName
							, addPaperSizeForm.PaperSize.Width, addPaperSizeForm.PaperSize.Height);
						comboBoxPaperSizeName.DataSource = new BindingSource(printerSettings.PaperSizes, null);
						comboBoxPaperSizeName.DisplayMember = "PaperName";
						comboBoxPaperSizeName.ValueMember = "PaperName";
						comboBoxPaperSizeName.SelectedValue = addPaperSizeForm.PaperSize.PaperName;
						// If the name is not among the rebuilt paper sizes, the selection is not a
						// PaperSize and the user is told the printer could not take the paper. Any
						// exception while registering or rebinding shows the general setting error
						// instead.
						if (!(comboBoxPaperSizeName.SelectedItem is PaperSize))
						{
							MessageBox.Show(String.Format(Resources.PaperSizeSettingForm_CanNotAddPaperSize, printerSettings.PrinterName));
						}
					}
					catch
					{
						MessageBox.Show(Resources.PaperSizeSettingForm_SetPaperSizeError);
					}
				}
			}
			catch (Exception ee)
			{
				MessageBox.Show(ee.Message);
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// Disposing components also disposes toolTipShow, the only component the
					// designer registers in this container.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewTemplateForm));
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
			this.labelWidth = new System.Windows.Forms.Label();
			this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
			this.labelHeight = new System.Windows.Forms.Label();
			this.labelRight = new System.Windows.Forms.Label();
			this.labelDown = new System.Windows.Forms.Label();
			this.labelmm = new System.Windows.Forms.Label();
			this.numericUpDownLeft = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownRight = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownTop = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDownDown = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.comboBoxPaperSizeName = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.labelPaper = new System.Windows.Forms.Label();
			this.labelTop = new System.Windows.Forms.Label();
			this.comboBoxAvailablePrinters = new System.Windows.Forms.ComboBox();
			this.labelLeft = new System.Windows.Forms.Label();
			this.labelPrinters = new System.Windows.Forms.Label();
			this.radioButtonCommonPrinter = new System.Windows.Forms.RadioButton();
			this.radioButtonLabelPrinter = new System.Windows.Forms.RadioButton();
			this.buttonPrintingPreferences = new System.Windows.Forms.Button();
			this.pictureBoxCommonPrinter = new System.Windows.Forms.PictureBox();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.pictureBoxLabelPrinter = new System.Windows.Forms.PictureBox();
			this.groupBoxPaperSet = new System.Windows.Forms.GroupBox();
			this.checkBoxBackgroundIsGray = new System.Windows.Forms.CheckBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.labelFile = new System.Windows.Forms.Label();
			this.textBoxFile = new System.Windows.Forms.TextBox();
			this.groupBoxBackgroundImage = new System.Windows.Forms.GroupBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.numericUpDownLabelWidth = new System.Windows.Forms.NumericUpDown();
			this.label9 = new System.Windows.Forms.Label();
			this.numericUpDownLabelHeight = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownLabelHorAmount = new System.Windows.Forms.NumericUpDown();
			this.label13 = new System.Windows.Forms.Label();
			this.numericUpDownLabelVerAmount = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.numericUpDownHorInterspace = new System.Windows.Forms.NumericUpDown();
			this.label17 = new System.Windows.Forms.Label();
			this.numericUpDownVerInterspace = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.groupBoxLabelSet = new System.Windows.Forms.GroupBox();
			this.panelLabel1 = new System.Windows.Forms.Panel();
			this.panelLabel4 = new System.Windows.Forms.Panel();
			this.panelLabel2 = new System.Windows.Forms.Panel();
			this.panelLabel5 = new System.Windows.Forms.Panel();
			this.panelLabel7 = new System.Windows.Forms.Panel();
			this.panelLabel3 = new System.Windows.Forms.Panel();
			this.panelLabel8 = new System.Windows.Forms.Panel();
			this.panelLabel6 = new System.Windows.Forms.Panel();
			this.panelLabel9 = new System.Windows.Forms.Panel();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.panelRight = new System.Windows.Forms.Panel();
			this.panelTop = new System.Windows.Forms.Panel();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.panelHor1 = new System.Windows.Forms.Panel();
			this.panelHor2 = new System.Windows.Forms.Panel();
			this.panelVer1 = new System.Windows.Forms.Panel();
			this.panelVer2 = new System.Windows.Forms.Panel();
			this.panelPaper = new System.Windows.Forms.Panel();
			this.panelLabelPaper = new System.Windows.Forms.Panel();
			this.panelBottom2 = new System.Windows.Forms.Panel();
			this.panelTop2 = new System.Windows.Forms.Panel();
			this.panelRight2 = new System.Windows.Forms.Panel();
			this.panelHor1_1 = new System.Windows.Forms.Panel();
			this.panelLabel_1 = new System.Windows.Forms.Panel();
			this.panelLabel_2 = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.panel10 = new System.Windows.Forms.Panel();
			this.panel11 = new System.Windows.Forms.Panel();
			this.panelLeft2 = new System.Windows.Forms.Panel();
			this.panelLabel = new System.Windows.Forms.Panel();
			this.toolTipShow = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCommonPrinter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLabelPrinter)).BeginInit();
			this.groupBoxPaperSet.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.groupBoxBackgroundImage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelHorAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelVerAmount)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHorInterspace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownVerInterspace)).BeginInit();
			this.groupBoxLabelSet.SuspendLayout();
			this.panelPaper.SuspendLayout();
			this.panelLabelPaper.SuspendLayout();
			this.panelLabel.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog
			// 
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			// 
			// numericUpDownWidth
			// 
			resources.ApplyResources(this.numericUpDownWidth, "numericUpDownWidth");
			this.numericUpDownWidth.DecimalPlaces = 2;
			this.numericUpDownWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownWidth.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownWidth.Name = "numericUpDownWidth";
			this.numericUpDownWidth.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownWidth, resources.GetString("numericUpDownWidth.ToolTip"));
			this.numericUpDownWidth.Enter += new System.EventHandler(this.numericUpDownWidth_Enter);
			// 
			// labelWidth
			// 
			resources.ApplyResources(this.labelWidth, "labelWidth");
			this.labelWidth.Name = "labelWidth";
			this.toolTipShow.SetToolTip(this.labelWidth, resources.GetString("labelWidth.ToolTip"));
			// 
			// numericUpDownHeight
			// 
			resources.ApplyResources(this.numericUpDownHeight, "numericUpDownHeight");
			this.numericUpDownHeight.DecimalPlaces = 2;
			this.numericUpDownHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownHeight.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownHeight.Name = "numericUpDownHeight";
			this.numericUpDownHeight.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownHeight, resources.GetString("numericUpDownHeight.ToolTip"));
			this.numericUpDownHeight.Enter += new System.EventHandler(this.numericUpDownHeight_Enter);
			// 
			// labelHeight
			// 
			resources.ApplyResources(this.labelHeight, "labelHeight");
			this.labelHeight.Name = "labelHeight";
			this.toolTipShow.SetToolTip(this.labelHeight, resources.GetString("labelHeight.ToolTip"));
			// 
			// labelRight
			// 
			resources.ApplyResources(this.labelRight, "labelRight");
			this.labelRight.Name = "labelRight";
			this.toolTipShow.SetToolTip(this.labelRight, resources.GetString("labelRight.ToolTip"));
			// 
			// labelDown
			// 
			resources.ApplyResources(this.labelDown, "labelDown");
			this.labelDown.Name = "labelDown";
			this.toolTipShow.SetToolTip(this.labelDown, resources.GetString("labelDown.ToolTip"));
			// 
			// labelmm
			// 
			resources.ApplyResources(this.labelmm, "labelmm");
			this.labelmm.Name = "labelmm";
			this.toolTipShow.SetToolTip(this.labelmm, resources.GetString("labelmm.ToolTip"));
			// 
			// numericUpDownLeft
			// 
			resources.ApplyResources(this.numericUpDownLeft, "numericUpDownLeft");
			this.numericUpDownLeft.DecimalPlaces = 2;
			this.numericUpDownLeft.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownLeft.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownLeft.Name = "numericUpDownLeft";
			this.numericUpDownLeft.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownLeft, resources.GetString("numericUpDownLeft.ToolTip"));
			this.numericUpDownLeft.Enter += new System.EventHandler(this.numericUpDownLeft_Enter);
			// 
			// numericUpDownRight
			// 
			resources.ApplyResources(this.numericUpDownRight, "numericUpDownRight");
			this.numericUpDownRight.DecimalPlaces = 2;
			this.numericUpDownRight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownRight.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownRight.Name = "numericUpDownRight";
			this.numericUpDownRight.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownRight, resources.GetString("numericUpDownRight.ToolTip"));
			this.numericUpDownRight.Enter += new System.EventHandler(this.numericUpDownRight_Enter);
			// 
			// numericUpDownTop
			// 
			resources.ApplyResources(this.numericUpDownTop, "numericUpDownTop");
			this.numericUpDownTop.DecimalPlaces = 2;
			this.numericUpDownTop.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownTop.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownTop.Name = "numericUpDownTop";
			this.numericUpDownTop.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownTop, resources.GetString("numericUpDownTop.ToolTip"));
			this.numericUpDownTop.Enter += new System.EventHandler(this.numericUpDownTop_Enter);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			this.toolTipShow.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// numericUpDownDown
			// 
			resources.ApplyResources(this.numericUpDownDown, "numericUpDownDown");
			this.numericUpDownDown.DecimalPlaces = 2;
			this.numericUpDownDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownDown.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownDown.Name = "numericUpDownDown";
			this.numericUpDownDown.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownDown, resources.GetString("numericUpDownDown.ToolTip"));
			this.numericUpDownDown.Enter += new System.EventHandler(this.numericUpDownDown_Enter);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			this.toolTipShow.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			this.toolTipShow.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			this.toolTipShow.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
			// 
			// comboBoxPaperSizeName
			// 
			resources.ApplyResources(this.comboBoxPaperSizeName, "comboBoxPaperSizeName");
			this.comboBoxPaperSizeName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPaperSizeName.FormattingEnabled = true;
			this.comboBoxPaperSizeName.Name = "comboBoxPaperSizeName";
			this.toolTipShow.SetToolTip(this.comboBoxPaperSizeName, resources.GetString("comboBoxPaperSizeName.ToolTip"));
			this.comboBoxPaperSizeName.DropDown += new System.EventHandler(this.comboBoxPaperSizeName_DropDown);
			this.comboBoxPaperSizeName.SelectedIndexChanged += new System.EventHandler(this.comboBoxPaperSizeName_SelectedIndexChanged);
			this.comboBoxPaperSizeName.Enter += new System.EventHandler(this.comboBoxPaperSizeName_Enter);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			this.toolTipShow.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
			// 
			// labelPaper
			// 
			resources.ApplyResources(this.labelPaper, "labelPaper");
			this.labelPaper.Name = "labelPaper";
			this.toolTipShow.SetToolTip(this.labelPaper, resources.GetString("labelPaper.ToolTip"));
			// 
			// labelTop
			// 
			resources.ApplyResources(this.labelTop, "labelTop");
			this.labelTop.Name = "labelTop";
			this.toolTipShow.SetToolTip(this.labelTop, resources.GetString("labelTop.ToolTip"));
			// 
			// comboBoxAvailablePrinters
			// 
			resources.ApplyResources(this.comboBoxAvailablePrinters, "comboBoxAvailablePrinters");
			this.comboBoxAvailablePrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAvailablePrinters.FormattingEnabled = true;
			this.comboBoxAvailablePrinters.Name = "comboBoxAvailablePrinters";
			this.toolTipShow.SetToolTip(this.comboBoxAvailablePrinters, resources.GetString("comboBoxAvailablePrinters.ToolTip"));
			this.comboBoxAvailablePrinters.SelectedIndexChanged += new System.EventHandler(this.comboBoxAvailablePrinters_SelectedIndexChanged);
			this.comboBoxAvailablePrinters.Enter += new System.EventHandler(this.comboBoxAvailablePrinters_Enter);
			// 
			// labelLeft
			// 
			resources.ApplyResources(this.labelLeft, "labelLeft");
			this.labelLeft.Name = "labelLeft";
			this.toolTipShow.SetToolTip(this.labelLeft, resources.GetString("labelLeft.ToolTip"));
			// 
			// labelPrinters
			// 
			resources.ApplyResources(this.labelPrinters, "labelPrinters");
			this.labelPrinters.Name = "labelPrinters";
			this.toolTipShow.SetToolTip(this.labelPrinters, resources.GetString("labelPrinters.ToolTip"));
			// 
			// radioButtonCommonPrinter
			// 
			resources.ApplyResources(this.radioButtonCommonPrinter, "radioButtonCommonPrinter");
			this.radioButtonCommonPrinter.Name = "radioButtonCommonPrinter";
			this.radioButtonCommonPrinter.TabStop = true;
			this.toolTipShow.SetToolTip(this.radioButtonCommonPrinter, resources.GetString("radioButtonCommonPrinter.ToolTip"));
			this.radioButtonCommonPrinter.UseVisualStyleBackColor = true;
			// 
			// radioButtonLabelPrinter
			// 
			resources.ApplyResources(this.radioButtonLabelPrinter, "radioButtonLabelPrinter");
			this.radioButtonLabelPrinter.Name = "radioButtonLabelPrinter";
			this.radioButtonLabelPrinter.TabStop = true;
			this.toolTipShow.SetToolTip(this.radioButtonLabelPrinter, resources.GetString("radioButtonLabelPrinter.ToolTip"));
			this.radioButtonLabelPrinter.UseVisualStyleBackColor = true;
			// 
			// buttonPrintingPreferences
			// 
			resources.ApplyResources(this.buttonPrintingPreferences, "buttonPrintingPreferences");
			this.buttonPrintingPreferences.Name = "buttonPrintingPreferences";
			this.toolTipShow.SetToolTip(this.buttonPrintingPreferences, resources.GetString("buttonPrintingPreferences.ToolTip"));
			this.buttonPrintingPreferences.UseVisualStyleBackColor = true;
			this.buttonPrintingPreferences.Click += new System.EventHandler(this.buttonPrintingPreferences_Click);
			// 
			// pictureBoxCommonPrinter
			// 
			resources.ApplyResources(this.pictureBoxCommonPrinter, "pictureBoxCommonPrinter");
			this.pictureBoxCommonPrinter.Name = "pictureBoxCommonPrinter";
			this.pictureBoxCommonPrinter.TabStop = false;
			this.toolTipShow.SetToolTip(this.pictureBoxCommonPrinter, resources.GetString("pictureBoxCommonPrinter.ToolTip"));
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Name = "buttonAdd";
			this.toolTipShow.SetToolTip(this.buttonAdd, resources.GetString("buttonAdd.ToolTip"));
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// pictureBoxLabelPrinter
			// 
			resources.ApplyResources(this.pictureBoxLabelPrinter, "pictureBoxLabelPrinter");
			this.pictureBoxLabelPrinter.Name = "pictureBoxLabelPrinter";
			this.pictureBoxLabelPrinter.TabStop = false;
			this.toolTipShow.SetToolTip(this.pictureBoxLabelPrinter, resources.GetString("pictureBoxLabelPrinter.ToolTip"));
			// 
			// groupBoxPaperSet
			// 
			resources.ApplyResources(this.groupBoxPaperSet, "groupBoxPaperSet");
			this.groupBoxPaperSet.Controls.Add(this.pictureBoxLabelPrinter);
			this.groupBoxPaperSet.Controls.Add(this.buttonAdd);
			this.groupBoxPaperSet.Controls.Add(this.pictureBoxCommonPrinter);
			this.groupBoxPaperSet.Controls.Add(this.buttonPrintingPreferences);
			this.groupBoxPaperSet.Controls.Add(this.radioButtonLabelPrinter);
			this.groupBoxPaperSet.Controls.Add(this.radioButtonCommonPrinter);
			this.groupBoxPaperSet.Controls.Add(this.labelPrinters);
			this.groupBoxPaperSet.Controls.Add(this.labelLeft);
			this.groupBoxPaperSet.Controls.Add(this.comboBoxAvailablePrinters);
			this.groupBoxPaperSet.Controls.Add(this.labelTop);
			this.groupBoxPaperSet.Controls.Add(this.labelPaper);
			this.groupBoxPaperSet.Controls.Add(this.label7);
			this.groupBoxPaperSet.Controls.Add(this.comboBoxPaperSizeName);
			this.groupBoxPaperSet.Controls.Add(this.label6);
			this.groupBoxPaperSet.Controls.Add(this.label5);
			this.groupBoxPaperSet.Controls.Add(this.label4);
			this.groupBoxPaperSet.Controls.Add(this.numericUpDownDown);
			this.groupBoxPaperSet.Controls.Add(this.label2);
			this.groupBoxPaperSet.Controls.Add(this.numericUpDownTop);
			this.groupBoxPaperSet.Controls.Add(this.numericUpDownRight);
			this.groupBoxPaperSet.Controls.Add(this.numericUpDownLeft);
			this.groupBoxPaperSet.Controls.Add(this.labelmm);
			this.groupBoxPaperSet.Controls.Add(this.labelDown);
			this.groupBoxPaperSet.Controls.Add(this.labelRight);
			this.groupBoxPaperSet.Controls.Add(this.labelHeight);
			this.groupBoxPaperSet.Controls.Add(this.numericUpDownHeight);
			this.groupBoxPaperSet.Controls.Add(this.labelWidth);
			this.groupBoxPaperSet.Controls.Add(this.numericUpDownWidth);
			this.groupBoxPaperSet.Name = "groupBoxPaperSet";
			this.groupBoxPaperSet.TabStop = false;
			this.toolTipShow.SetToolTip(this.groupBoxPaperSet, resources.GetString("groupBoxPaperSet.ToolTip"));
			// 
			// checkBoxBackgroundIsGray
			// 
			resources.ApplyResources(this.checkBoxBackgroundIsGray, "checkBoxBackgroundIsGray");
			this.checkBoxBackgroundIsGray.Checked = true;
			this.checkBoxBackgroundIsGray.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxBackgroundIsGray.Name = "checkBoxBackgroundIsGray";
			this.toolTipShow.SetToolTip(this.checkBoxBackgroundIsGray, resources.GetString("checkBoxBackgroundIsGray.ToolTip"));
			this.checkBoxBackgroundIsGray.UseVisualStyleBackColor = true;
			this.checkBoxBackgroundIsGray.Enter += new System.EventHandler(this.textBoxFile_Enter);
			// 
			// buttonBrowse
			// 
			resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
			this.buttonBrowse.Name = "buttonBrowse";
			this.toolTipShow.SetToolTip(this.buttonBrowse, resources.GetString("buttonBrowse.ToolTip"));
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			this.buttonBrowse.Enter += new System.EventHandler(this.textBoxFile_Enter);
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			this.toolTipShow.SetToolTip(this.pictureBox, resources.GetString("pictureBox.ToolTip"));
			// 
			// labelFile
			// 
			resources.ApplyResources(this.labelFile, "labelFile");
			this.labelFile.Name = "labelFile";
			this.toolTipShow.SetToolTip(this.labelFile, resources.GetString("labelFile.ToolTip"));
			// 
			// textBoxFile
			// 
			resources.ApplyResources(this.textBoxFile, "textBoxFile");
			this.textBoxFile.Name = "textBoxFile";
			this.textBoxFile.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.textBoxFile, resources.GetString("textBoxFile.ToolTip"));
			this.textBoxFile.Enter += new System.EventHandler(this.textBoxFile_Enter);
			// 
			// groupBoxBackgroundImage
			// 
			resources.ApplyResources(this.groupBoxBackgroundImage, "groupBoxBackgroundImage");
			this.groupBoxBackgroundImage.Controls.Add(this.textBoxFile);
			this.groupBoxBackgroundImage.Controls.Add(this.labelFile);
			this.groupBoxBackgroundImage.Controls.Add(this.pictureBox);
			this.groupBoxBackgroundImage.Controls.Add(this.buttonBrowse);
			this.groupBoxBackgroundImage.Controls.Add(this.checkBoxBackgroundIsGray);
			this.groupBoxBackgroundImage.Name = "groupBoxBackgroundImage";
			this.groupBoxBackgroundImage.TabStop = false;
			this.toolTipShow.SetToolTip(this.groupBoxBackgroundImage, resources.GetString("groupBoxBackgroundImage.ToolTip"));
			// 
			// buttonOK
			// 
			resources.ApplyResources(this.buttonOK, "buttonOK");
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Name = "buttonOK";
			this.toolTipShow.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			resources.ApplyResources(this.buttonCancel, "buttonCancel");
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Name = "buttonCancel";
			this.toolTipShow.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// numericUpDownLabelWidth
			// 
			resources.ApplyResources(this.numericUpDownLabelWidth, "numericUpDownLabelWidth");
			this.numericUpDownLabelWidth.DecimalPlaces = 2;
			this.numericUpDownLabelWidth.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownLabelWidth.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownLabelWidth.Name = "numericUpDownLabelWidth";
			this.numericUpDownLabelWidth.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownLabelWidth, resources.GetString("numericUpDownLabelWidth.ToolTip"));
			this.numericUpDownLabelWidth.Enter += new System.EventHandler(this.numericUpDownLabelWidth_Enter);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			this.toolTipShow.SetToolTip(this.label9, resources.GetString("label9.ToolTip"));
			// 
			// numericUpDownLabelHeight
			// 
			resources.ApplyResources(this.numericUpDownLabelHeight, "numericUpDownLabelHeight");
			this.numericUpDownLabelHeight.DecimalPlaces = 2;
			this.numericUpDownLabelHeight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownLabelHeight.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownLabelHeight.Name = "numericUpDownLabelHeight";
			this.numericUpDownLabelHeight.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownLabelHeight, resources.GetString("numericUpDownLabelHeight.ToolTip"));
			this.numericUpDownLabelHeight.Enter += new System.EventHandler(this.numericUpDownLabelWidth_Enter);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			this.toolTipShow.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			this.toolTipShow.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			this.toolTipShow.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// numericUpDownLabelHorAmount
			// 
			resources.ApplyResources(this.numericUpDownLabelHorAmount, "numericUpDownLabelHorAmount");
			this.numericUpDownLabelHorAmount.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownLabelHorAmount.Name = "numericUpDownLabelHorAmount";
			this.numericUpDownLabelHorAmount.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownLabelHorAmount, resources.GetString("numericUpDownLabelHorAmount.ToolTip"));
			this.numericUpDownLabelHorAmount.Enter += new System.EventHandler(this.numericUpDownLabelHorAmount_Enter);
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			this.toolTipShow.SetToolTip(this.label13, resources.GetString("label13.ToolTip"));
			// 
			// numericUpDownLabelVerAmount
			// 
			resources.ApplyResources(this.numericUpDownLabelVerAmount, "numericUpDownLabelVerAmount");
			this.numericUpDownLabelVerAmount.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownLabelVerAmount.Name = "numericUpDownLabelVerAmount";
			this.numericUpDownLabelVerAmount.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownLabelVerAmount, resources.GetString("numericUpDownLabelVerAmount.ToolTip"));
			this.numericUpDownLabelVerAmount.Enter += new System.EventHandler(this.numericUpDownLabelVerAmount_Enter);
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			this.toolTipShow.SetToolTip(this.label12, resources.GetString("label12.ToolTip"));
			// 
			// numericUpDownHorInterspace
			// 
			resources.ApplyResources(this.numericUpDownHorInterspace, "numericUpDownHorInterspace");
			this.numericUpDownHorInterspace.DecimalPlaces = 2;
			this.numericUpDownHorInterspace.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownHorInterspace.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownHorInterspace.Name = "numericUpDownHorInterspace";
			this.numericUpDownHorInterspace.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownHorInterspace, resources.GetString("numericUpDownHorInterspace.ToolTip"));
			this.numericUpDownHorInterspace.Enter += new System.EventHandler(this.numericUpDownHorInterspace_Enter);
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			this.toolTipShow.SetToolTip(this.label17, resources.GetString("label17.ToolTip"));
			// 
			// numericUpDownVerInterspace
			// 
			resources.ApplyResources(this.numericUpDownVerInterspace, "numericUpDownVerInterspace");
			this.numericUpDownVerInterspace.DecimalPlaces = 2;
			this.numericUpDownVerInterspace.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
			this.numericUpDownVerInterspace.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
			this.numericUpDownVerInterspace.Name = "numericUpDownVerInterspace";
			this.numericUpDownVerInterspace.ReadOnly = true;
			this.toolTipShow.SetToolTip(this.numericUpDownVerInterspace, resources.GetString("numericUpDownVerInterspace.ToolTip"));
			this.numericUpDownVerInterspace.Enter += new System.EventHandler(this.numericUpDownVerInterspace_Enter);
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			this.toolTipShow.SetToolTip(this.label16, resources.GetString("label16.ToolTip"));
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			this.toolTipShow.SetToolTip(this.label15, resources.GetString("label15.ToolTip"));
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			this.toolTipShow.SetToolTip(this.label14, resources.GetString("label14.ToolTip"));
			// 
			// groupBoxLabelSet
			// 
			resources.ApplyResources(this.groupBoxLabelSet, "groupBoxLabelSet");
			this.groupBoxLabelSet.Controls.Add(this.label14);
			this.groupBoxLabelSet.Controls.Add(this.label15);
			this.groupBoxLabelSet.Controls.Add(this.label16);
			this.groupBoxLabelSet.Controls.Add(this.numericUpDownVerInterspace);
			this.groupBoxLabelSet.Controls.Add(this.label17);
			this.groupBoxLabelSet.Controls.Add(this.numericUpDownHorInterspace);
			this.groupBoxLabelSet.Controls.Add(this.label12);
			this.groupBoxLabelSet.Controls.Add(this.numericUpDownLabelVerAmount);
			this.groupBoxLabelSet.Controls.Add(this.label13);
			this.groupBoxLabelSet.Controls.Add(this.numericUpDownLabelHorAmount);
			this.groupBoxLabelSet.Controls.Add(this.label1);
			this.groupBoxLabelSet.Controls.Add(this.label3);
			this.groupBoxLabelSet.Controls.Add(this.label8);
			this.groupBoxLabelSet.Controls.Add(this.numericUpDownLabelHeight);
			this.groupBoxLabelSet.Controls.Add(this.label9);
			this.groupBoxLabelSet.Controls.Add(this.numericUpDownLabelWidth);
			this.groupBoxLabelSet.Name = "groupBoxLabelSet";
			this.groupBoxLabelSet.TabStop = false;
			this.toolTipShow.SetToolTip(this.groupBoxLabelSet, resources.GetString("groupBoxLabelSet.ToolTip"));
			// 
			// panelLabel1
			// 
			resources.ApplyResources(this.panelLabel1, "panelLabel1");
			this.panelLabel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel1.Name = "panelLabel1";
			this.toolTipShow.SetToolTip(this.panelLabel1, resources.GetString("panelLabel1.ToolTip"));
			// 
			// panelLabel4
			// 
			resources.ApplyResources(this.panelLabel4, "panelLabel4");
			this.panelLabel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel4.Name = "panelLabel4";
			this.toolTipShow.SetToolTip(this.panelLabel4, resources.GetString("panelLabel4.ToolTip"));
			// 
			// panelLabel2
			// 
			resources.ApplyResources(this.panelLabel2, "panelLabel2");
			this.panelLabel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel2.Name = "panelLabel2";
			this.toolTipShow.SetToolTip(this.panelLabel2, resources.GetString("panelLabel2.ToolTip"));
			// 
			// panelLabel5
			// 
			resources.ApplyResources(this.panelLabel5, "panelLabel5");
			this.panelLabel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel5.Name = "panelLabel5";
			this.toolTipShow.SetToolTip(this.panelLabel5, resources.GetString("panelLabel5.ToolTip"));
			// 
			// panelLabel7
			// 
			resources.ApplyResources(this.panelLabel7, "panelLabel7");
			this.panelLabel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel7.Name = "panelLabel7";
			this.toolTipShow.SetToolTip(this.panelLabel7, resources.GetString("panelLabel7.ToolTip"));
			// 
			// panelLabel3
			// 
			resources.ApplyResources(this.panelLabel3, "panelLabel3");
			this.panelLabel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel3.Name = "panelLabel3";
			this.toolTipShow.SetToolTip(this.panelLabel3, resources.GetString("panelLabel3.ToolTip"));
			// 
			// panelLabel8
			// 
			resources.ApplyResources(this.panelLabel8, "panelLabel8");
			this.panelLabel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel8.Name = "panelLabel8";
			this.toolTipShow.SetToolTip(this.panelLabel8, resources.GetString("panelLabel8.ToolTip"));
			// 
			// panelLabel6
			// 
			resources.ApplyResources(this.panelLabel6, "panelLabel6");
			this.panelLabel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel6.Name = "panelLabel6";
			this.toolTipShow.SetToolTip(this.panelLabel6, resources.GetString("panelLabel6.ToolTip"));
			// 
			// panelLabel9
			// 
			resources.ApplyResources(this.panelLabel9, "panelLabel9");
			this.panelLabel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel9.Name = "panelLabel9";
			this.toolTipShow.SetToolTip(this.panelLabel9, resources.GetString("panelLabel9.ToolTip"));
			// 
			// panelLeft
			// 
			resources.ApplyResources(this.panelLeft, "panelLeft");
			this.panelLeft.Name = "panelLeft";
			this.toolTipShow.SetToolTip(this.panelLeft, resources.GetString("panelLeft.ToolTip"));
			// 
			// panelRight
			// 
			resources.ApplyResources(this.panelRight, "panelRight");
			this.panelRight.Name = "panelRight";
			this.toolTipShow.SetToolTip(this.panelRight, resources.GetString("panelRight.ToolTip"));
			// 
			// panelTop
			// 
			resources.ApplyResources(this.panelTop, "panelTop");
			this.panelTop.Name = "panelTop";
			this.toolTipShow.SetToolTip(this.panelTop, resources.GetString("panelTop.ToolTip"));
			// 
			// panelBottom
			// 
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
			this.toolTipShow.SetToolTip(this.panelBottom, resources.GetString("panelBottom.ToolTip"));
			// 
			// panelHor1
			// 
			resources.ApplyResources(this.panelHor1, "panelHor1");
			this.panelHor1.Name = "panelHor1";
			this.toolTipShow.SetToolTip(this.panelHor1, resources.GetString("panelHor1.ToolTip"));
			// 
			// panelHor2
			// 
			resources.ApplyResources(this.panelHor2, "panelHor2");
			this.panelHor2.Name = "panelHor2";
			this.toolTipShow.SetToolTip(this.panelHor2, resources.GetString("panelHor2.ToolTip"));
			// 
			// panelVer1
			// 
			resources.ApplyResources(this.panelVer1, "panelVer1");
			this.panelVer1.Name = "panelVer1";
			this.toolTipShow.SetToolTip(this.panelVer1, resources.GetString("panelVer1.ToolTip"));
			// 
			// panelVer2
			// 
			resources.ApplyResources(this.panelVer2, "panelVer2");
			this.panelVer2.Name = "panelVer2";
			this.toolTipShow.SetToolTip(this.panelVer2, resources.GetString("panelVer2.ToolTip"));
			// 
			// panelPaper
			// 
			resources.ApplyResources(this.panelPaper, "panelPaper");
			this.panelPaper.BackColor = System.Drawing.Color.White;
			this.panelPaper.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelPaper.Controls.Add(this.panelVer2);
			this.panelPaper.Controls.Add(this.panelVer1);
			this.panelPaper.Controls.Add(this.panelHor2);
			this.panelPaper.Controls.Add(this.panelHor1);
			this.panelPaper.Controls.Add(this.panelBottom);
			this.panelPaper.Controls.Add(this.panelTop);
			this.panelPaper.Controls.Add(this.panelRight);
			this.panelPaper.Controls.Add(this.panelLeft);
			this.panelPaper.Controls.Add(this.panelLabel9);
			this.panelPaper.Controls.Add(this.panelLabel6);
			this.panelPaper.Controls.Add(this.panelLabel8);
			this.panelPaper.Controls.Add(this.panelLabel3);
			this.panelPaper.Controls.Add(this.panelLabel7);
			this.panelPaper.Controls.Add(this.panelLabel5);
			this.panelPaper.Controls.Add(this.panelLabel2);
			this.panelPaper.Controls.Add(this.panelLabel4);
			this.panelPaper.Controls.Add(this.panelLabel1);
			this.panelPaper.Name = "panelPaper";
			this.toolTipShow.SetToolTip(this.panelPaper, resources.GetString("panelPaper.ToolTip"));
			// 
			// panelLabelPaper
			// 
			resources.ApplyResources(this.panelLabelPaper, "panelLabelPaper");
			this.panelLabelPaper.BackColor = System.Drawing.Color.White;
			this.panelLabelPaper.Controls.Add(this.panelBottom2);
			this.panelLabelPaper.Controls.Add(this.panelTop2);
			this.panelLabelPaper.Name = "panelLabelPaper";
			this.toolTipShow.SetToolTip(this.panelLabelPaper, resources.GetString("panelLabelPaper.ToolTip"));
			// 
			// panelBottom2
			// 
			resources.ApplyResources(this.panelBottom2, "panelBottom2");
			this.panelBottom2.BackColor = System.Drawing.Color.White;
			this.panelBottom2.Name = "panelBottom2";
			this.toolTipShow.SetToolTip(this.panelBottom2, resources.GetString("panelBottom2.ToolTip"));
			// 
			// panelTop2
			// 
			resources.ApplyResources(this.panelTop2, "panelTop2");
			this.panelTop2.BackColor = System.Drawing.Color.White;
			this.panelTop2.Name = "panelTop2";
			this.toolTipShow.SetToolTip(this.panelTop2, resources.GetString("panelTop2.ToolTip"));
			// 
			// panelRight2
			// 
			resources.ApplyResources(this.panelRight2, "panelRight2");
			this.panelRight2.Name = "panelRight2";
			this.toolTipShow.SetToolTip(this.panelRight2, resources.GetString("panelRight2.ToolTip"));
			// 
			// panelHor1_1
			// 
			resources.ApplyResources(this.panelHor1_1, "panelHor1_1");
			this.panelHor1_1.Name = "panelHor1_1";
			this.toolTipShow.SetToolTip(this.panelHor1_1, resources.GetString("panelHor1_1.ToolTip"));
			// 
			// panelLabel_1
			// 
			resources.ApplyResources(this.panelLabel_1, "panelLabel_1");
			this.panelLabel_1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel_1.Name = "panelLabel_1";
			this.toolTipShow.SetToolTip(this.panelLabel_1, resources.GetString("panelLabel_1.ToolTip"));
			// 
			// panelLabel_2
			// 
			resources.ApplyResources(this.panelLabel_2, "panelLabel_2");
			this.panelLabel_2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel_2.Name = "panelLabel_2";
			this.toolTipShow.SetToolTip(this.panelLabel_2, resources.GetString("panelLabel_2.ToolTip"));
			// 
			// panel6
			// 
			resources.ApplyResources(this.panel6, "panel6");
			this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel6.Name = "panel6";
			this.toolTipShow.SetToolTip(this.panel6, resources.GetString("panel6.ToolTip"));
			// 
			// panel7
			// 
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel7.Name = "panel7";
			this.toolTipShow.SetToolTip(this.panel7, resources.GetString("panel7.ToolTip"));
			// 
			// panel10
			// 
			resources.ApplyResources(this.panel10, "panel10");
			this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel10.Name = "panel10";
			this.toolTipShow.SetToolTip(this.panel10, resources.GetString("panel10.ToolTip"));
			// 
			// panel11
			// 
			resources.ApplyResources(this.panel11, "panel11");
			this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel11.Name = "panel11";
			this.toolTipShow.SetToolTip(this.panel11, resources.GetString("panel11.ToolTip"));
			// 
			// panelLeft2
			// 
			resources.ApplyResources(this.panelLeft2, "panelLeft2");
			this.panelLeft2.Name = "panelLeft2";
			this.toolTipShow.SetToolTip(this.panelLeft2, resources.GetString("panelLeft2.ToolTip"));
			// 
			// panelLabel
			// 
			resources.ApplyResources(this.panelLabel, "panelLabel");
			this.panelLabel.BackColor = System.Drawing.Color.White;
			this.panelLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelLabel.Controls.Add(this.panelLeft2);
			this.panelLabel.Controls.Add(this.panel11);
			this.panelLabel.Controls.Add(this.panel10);
			this.panelLabel.Controls.Add(this.panel7);
			this.panelLabel.Controls.Add(this.panel6);
			this.panelLabel.Controls.Add(this.panelLabel_2);
			this.panelLabel.Controls.Add(this.panelLabel_1);
			this.panelLabel.Controls.Add(this.panelHor1_1);
			this.panelLabel.Controls.Add(this.panelRight2);
			this.panelLabel.Controls.Add(this.panelLabelPaper);
			this.panelLabel.Name = "panelLabel";
			this.toolTipShow.SetToolTip(this.panelLabel, resources.GetString("panelLabel.ToolTip"));
			// 
			// NewTemplateForm
			// 
			this.AcceptButton = this.buttonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.panelLabel);
			this.Controls.Add(this.panelPaper);
			this.Controls.Add(this.groupBoxLabelSet);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxBackgroundImage);
			this.Controls.Add(this.groupBoxPaperSet);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewTemplateForm";
			this.ShowInTaskbar = false;
			this.toolTipShow.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Shown += new System.EventHandler(this.NewExpressForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxCommonPrinter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxLabelPrinter)).EndInit();
			this.groupBoxPaperSet.ResumeLayout(false);
			this.groupBoxPaperSet.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.groupBoxBackgroundImage.ResumeLayout(false);
			this.groupBoxBackgroundImage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelHorAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLabelVerAmount)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHorInterspace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownVerInterspace)).EndInit();
			this.groupBoxLabelSet.ResumeLayout(false);
			this.groupBoxLabelSet.PerformLayout();
			this.panelPaper.ResumeLayout(false);
			this.panelLabelPaper.ResumeLayout(false);
			this.panelLabel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Container that owns toolTipShow; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		/// <summary>
		/// Paper width editor: read-only in the designer and filled only from the selected paper's
		/// size, like the height editor below.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numericUpDownWidth;
		private System.Windows.Forms.Label labelWidth;
		private System.Windows.Forms.NumericUpDown numericUpDownHeight;
		private System.Windows.Forms.Label labelHeight;
		private System.Windows.Forms.Label labelRight;
		private System.Windows.Forms.Label labelDown;
		private System.Windows.Forms.Label labelmm;
		private System.Windows.Forms.NumericUpDown numericUpDownLeft;
		private System.Windows.Forms.NumericUpDown numericUpDownRight;
		private System.Windows.Forms.NumericUpDown numericUpDownTop;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDownDown;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Drop-down list bound to the selected printer's paper sizes. Its selection drives the
		/// PaperSize property and the OK check in OnClosing.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxPaperSizeName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label labelPaper;
		private System.Windows.Forms.Label labelTop;
		/// <summary>
		/// Bound to the installed printer names. Every handler that needs the printer reads
		/// SelectedItem as a string.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxAvailablePrinters;
		private System.Windows.Forms.Label labelLeft;
		private System.Windows.Forms.Label labelPrinters;
		/// <summary>
		/// Neither radio button is checked at first, which keeps the editors locked and makes
		/// OnClosing refuse OK until a type is chosen.
		/// </summary>
		private System.Windows.Forms.RadioButton radioButtonCommonPrinter;
		private System.Windows.Forms.RadioButton radioButtonLabelPrinter;
		private System.Windows.Forms.Button buttonPrintingPreferences;
		private System.Windows.Forms.PictureBox pictureBoxCommonPrinter;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.PictureBox pictureBoxLabelPrinter;
		private System.Windows.Forms.GroupBox groupBoxPaperSet;
		private System.Windows.Forms.CheckBox checkBoxBackgroundIsGray;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.PictureBox pictureBox;
		private System.Windows.Forms.Label labelFile;
		private System.Windows.Forms.TextBox textBoxFile;
		private System.Windows.Forms.GroupBox groupBoxBackgroundImage;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.NumericUpDown numericUpDownLabelWidth;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.NumericUpDown numericUpDownLabelHeight;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownLabelHorAmount;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.NumericUpDown numericUpDownLabelVerAmount;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numericUpDownHorInterspace;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.NumericUpDown numericUpDownVerInterspace;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.GroupBox groupBoxLabelSet;
		private System.Windows.Forms.Panel panelLabel1;
		private System.Windows.Forms.Panel panelLabel4;
		private System.Windows.Forms.Panel panelLabel2;
		private System.Windows.Forms.Panel panelLabel5;
		private System.Windows.Forms.Panel panelLabel7;
		private System.Windows.Forms.Panel panelLabel3;
		private System.Windows.Forms.Panel panelLabel8;
		private System.Windows.Forms.Panel panelLabel6;
		private System.Windows.Forms.Panel panelLabel9;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelRight;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Panel panelHor1;
		private System.Windows.Forms.Panel panelHor2;
		private System.Windows.Forms.Panel panelVer1;
		private System.Windows.Forms.Panel panelVer2;
		/// <summary>
		/// Sheet preview: holds the nine label cells and the margin and gap strips that the Enter
		/// handlers show and colour.
		/// </summary>
		private System.Windows.Forms.Panel panelPaper;
		private System.Windows.Forms.Panel panelLabelPaper;
		private System.Windows.Forms.Panel panelBottom2;
		private System.Windows.Forms.Panel panelTop2;
		private System.Windows.Forms.Panel panelRight2;
		private System.Windows.Forms.Panel panelHor1_1;
		private System.Windows.Forms.Panel panelLabel_1;
		private System.Windows.Forms.Panel panelLabel_2;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Panel panel10;
		private System.Windows.Forms.Panel panel11;
		private System.Windows.Forms.Panel panelLeft2;
		/// <summary>
		/// Roll preview: holds panelLabelPaper with its top and bottom strips, two label cells,
		/// four more bordered panels, the left and right strips and panelHor1_1. The label-printer
		/// preset makes it visible and the sheet preset hides it.
		/// </summary>
		private System.Windows.Forms.Panel panelLabel;
		/// <summary>
		/// Shows the balloon tips for a missing printer type or paper, and also carries the hover
		/// text the designer assigns to each control.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTipShow;
		#endregion
	}
}
