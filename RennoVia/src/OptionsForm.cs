/*
 * Edits the LabelConfig length unit, position precision and angle precision. On Shown it loads
 * them, converting the stored precision from millimeters into the chosen unit, and the radio
 * buttons swap the precision box between per-unit cached values. Closing with OK writes them back
 * with the precision in millimeters; a failure shows its message and keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Fennerel.WorkLayers.Label;
using RennoVia.Properties;
using Fennerel.Measurement;

namespace RennoVia
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class OptionsForm : Form
    {
        /// <summary>
        /// Per-unit precision restored when the unit radio buttons switch; only the loaded unit's
        /// value is refreshed from LabelConfig on Shown, and edits in the box are not copied back
        /// here.
        /// </summary>
        private decimal precisionMillimeter = (decimal)1f;
        private decimal precisionInch = 0.04m;

        public OptionsForm()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Saves only for OK, which buttonOK sets as the AcceptButton; Cancel or the close box
            // leaves LabelConfig untouched.
            if (this.DialogResult == DialogResult.OK)
            {
                try
                {
                    if (this.radioButtonMM.Checked)
                    {
                        LabelConfig.LengthUnit = "Millimeter";
                        LabelConfig.LengthUnitDisplayName = Resources.Millimeter_DisplayName;
                        LabelConfig.DefaultPrecision = UnitBase.LengthUnit.ConvertUnit(UnitBase.LengthUnit.Currnet, (double)numericUpDownPositionPrecision.Value, "Millimeter");
                    }
                    else if (this.radioButtonInch.Checked)
                    {
                        LabelConfig.LengthUnit = "Inch";
                        LabelConfig.LengthUnitDisplayName = Resources.Inch_DisplayName;
                        // LengthUnit was just set to "Inch", so the box value is converted from
                        // inches to millimeters.
                        LabelConfig.DefaultPrecision = UnitBase.LengthUnit.ConvertUnit(LabelConfig.LengthUnit, (double)numericUpDownPositionPrecision.Value, "Millimeter");
                    }
                    LabelConfig.DefaultPrecisionOfAngle = Convert.ToDouble(this.numericUpDownPrecisionOfAngle.Value);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                    // Cancelling the close keeps the dialog open with the user's values after a
                    // failed conversion or assignment.
                    e.Cancel = true;
                }
            }
        }

        private void OptionsForm_Shown(object sender, EventArgs e)
        {
            try
            {
                switch (LabelConfig.LengthUnit)
                {
                    case "Millimeter":
                        // Checking the radio can raise CheckedChanged, which loads the cached
                        // value; the next line then overwrites it with the converted setting.
                        radioButtonMM.Checked = true;
                        numericUpDownPositionPrecision.Value = (decimal)UnitBase.LengthUnit.ConvertUnit("Millimeter", LabelConfig.DefaultPrecision, LabelConfig.LengthUnit);
                        precisionMillimeter = numericUpDownPositionPrecision.Value;
                        break;
                    case "Inch":
                        radioButtonInch.Checked = true;
                        numericUpDownPositionPrecision.Value = (decimal)UnitBase.LengthUnit.ConvertUnit("Millimeter", LabelConfig.DefaultPrecision, LabelConfig.LengthUnit);
                        precisionInch = numericUpDownPositionPrecision.Value;
                        break;
                }
                // A value outside the box's Minimum or Maximum throws, and the catch below reports
                // it.
                numericUpDownPrecisionOfAngle.Value = (decimal)LabelConfig.DefaultPrecisionOfAngle;
                labelUnit.Text = LabelConfig.LengthUnitDisplayName;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            try
            {
                if (radioButtonMM.Checked)
                {
                    // Resets the precision to 1 mm, expressed in the selected unit; the cached
                    // per-unit fields are not changed.
                    numericUpDownPositionPrecision.Value = (decimal)UnitBase.LengthUnit.ConvertUnit("Millimeter", 1.0f, "Millimeter");
                }
                else if (radioButtonInch.Checked)
                {
                    numericUpDownPositionPrecision.Value = (decimal)UnitBase.LengthUnit.ConvertUnit("Millimeter", 1.0f, "Inch");
                }
                numericUpDownPrecisionOfAngle.Value = 5.625m;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Both radio buttons share this handler, so one switch fires it twice; reading
        /// radioButtonInch.Checked makes both calls set the same state.
        /// </summary>
        private void radioButtonMM_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonInch.Checked)
            {
                numericUpDownPositionPrecision.Value = precisionInch;
                labelUnit.Text = Resources.Inch_DisplayName;
            }
            else
            {
                numericUpDownPositionPrecision.Value = precisionMillimeter;
                labelUnit.Text = Resources.Millimeter_DisplayName;
            }
        }
    }
}
