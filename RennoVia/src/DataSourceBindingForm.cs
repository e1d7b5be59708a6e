/*
 * Shows a dialog for choosing a data source from the main container, and optionally one of its
 * columns, plus one of three binding options. The source list is filled only when the form is
 * shown. Picking a source refills the column list through SelectedIndexChanged, so column values
 * can only be read or set after that. The chosen binding option is loaded from settings in the
 * constructor and written back when the form closes. The two checkboxes keep their state in
 * settings through the designer's data bindings.
 */
using System;
using System.Windows.Forms;
using Fennerel.Data;

namespace RennoVia
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class DataSourceBindingForm : Form
    {
        public DataSourceBindingForm()
        {
            try
            {
                InitializeComponent();

                //数据补上次选中的
                this.BindingOption = Properties.Settings.Default.DataSourceBindingForm_BindingOption;
                // The designer sets Checked before it attaches CheckedChanged, so the handler
                // never runs for the loaded value and the enabled state has to be copied here.
                this.comboBoxColumnName.Enabled = checkBoxBindingName.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            try
            {
                //保存上次选中的
                Properties.Settings.Default.DataSourceBindingForm_BindingOption = this.BindingOption;

                base.OnFormClosed(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void InitializeTargetDataSources()
        {
            try
            {
                // The as-cast gives null when nothing is selected, which clears the column list
                // instead of throwing.
                DataSource lastDs = this.comboBoxDataSourceName.SelectedItem as DataSource;
                if (lastDs != null)
                {
                    this.comboBoxColumnName.DataSource = lastDs.ItemsInfo;
                    // Columns are shown by DisplayName, but BindingName returns their Name through
                    // ValueMember.
                    this.comboBoxColumnName.DisplayMember = "DisplayName";
                    this.comboBoxColumnName.ValueMember = "Name";
                }
                else
                {
                    this.comboBoxColumnName.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public string DataSourceName
        {
            get
            {
                // Callers get an empty string, never null, when nothing is selected or the
                // checkbox is cleared.
                if (this.comboBoxDataSourceName.SelectedValue != null && checkBoxDataSourceName.Checked)
                    return this.comboBoxDataSourceName.SelectedValue.ToString();
                else
                    return "";
            }
            set
            {
                this.comboBoxDataSourceName.Text = value;
            }
        }

        public string BindingName
        {
            get
            {
                if (this.comboBoxColumnName.SelectedValue != null && checkBoxBindingName.Checked)
                    return this.comboBoxColumnName.SelectedValue.ToString();
                else
                    return "";
            }
            set
            {
                // This only takes effect once a source is selected, because the column list has no
                // items before that.
                this.comboBoxColumnName.SelectedValue = value;
            }
        }

        private void comboBoxDataSourceName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                InitializeTargetDataSources();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public string BindingOption
        {
            get
            {
                if (this.radioButtonAllElements.Checked)
                    return "BindDataSourceAll";
                else if (this.radioButtonSelectedElement.Checked)
                    return "BindDataSourceBySelected";
                else
                    return "BindDataSource";
            }
            set
            {
                // Any unrecognised value, including null or an empty string, selects
                // radioButtonBinding. Reading the property back then returns "BindDataSource".
                switch (value)
                {
                    case "BindDataSourceAll":
                        this.radioButtonAllElements.Checked = true;
                        break;
                    case "BindDataSourceBySelected":
                        this.radioButtonSelectedElement.Checked = true;
                        break;
                    default:
                        this.radioButtonBinding.Checked = true;
                        break;
                }
            }
        }

        private void checkBoxBindingName_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.comboBoxColumnName.Enabled = checkBoxBindingName.Checked;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DataSourceBindingForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Clearing first forces a fresh bind each time the dialog is shown. Clearing the
                // selection also raises SelectedIndexChanged, which empties the column list.
                comboBoxDataSourceName.DataSource = null;

                comboBoxDataSourceName.DataSource = DataSourceContainer.MainContainer.DataSources;
                comboBoxDataSourceName.DisplayMember = "Name";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
    }
}
