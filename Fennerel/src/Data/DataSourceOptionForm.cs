using System;
using System.Windows.Forms;
using Fennerel.Math;

namespace Fennerel.Data {
    /// <summary>
    /// 设定数据源各列的显示名称和筛选条件，确定后按条件筛选数据源
    /// </summary>
    public class DataSourceOptionForm : Form {
        private DataGridView dataGridViewItems = new DataGridView();
        private CheckBox checkBoxRemoveFilter = new CheckBox();
        private DataSource _DataSource;

        public DataSourceOptionForm() {
            Text = "Data source options";
            // Columns are bound by DataPropertyName to the DataSourceItemInfo properties; a
            // renamed property leaves its column empty.
            dataGridViewItems.AutoGenerateColumns = false;
            dataGridViewItems.AllowUserToAddRows = false;
            dataGridViewItems.AllowUserToDeleteRows = false;
            AddColumn(new DataGridViewTextBoxColumn(), "Name", "Column").ReadOnly = true;
            AddColumn(new DataGridViewTextBoxColumn(), "DisplayName", "Display name");
            DataGridViewComboBoxColumn sign = (DataGridViewComboBoxColumn)AddColumn(new DataGridViewComboBoxColumn(), "FilterSign", "Compare");
            sign.ValueType = typeof(DataCompareSign);
            // With an enum ValueType the cells hold enum values. A stored sign missing from this
            // list cannot be shown, and the grid raises DataError.
            sign.DataSource = new DataCompareSign[] { DataCompareSign.Equal, DataCompareSign.NotEqual, DataCompareSign.GreaterThan, DataCompareSign.GreaterEqual, DataCompareSign.LessThan, DataCompareSign.LessEqual, DataCompareSign.Contains, DataCompareSign.NotContains, DataCompareSign.In, DataCompareSign.Custom };
            AddColumn(new DataGridViewTextBoxColumn(), "FilterValue", "Value");
            DataGridViewComboBoxColumn join = (DataGridViewComboBoxColumn)AddColumn(new DataGridViewComboBoxColumn(), "JionSign", "Join");
            join.ValueType = typeof(DataJionSign);
            join.DataSource = new DataJionSign[] { DataJionSign.And, DataJionSign.Or };
            checkBoxRemoveFilter.Text = "Search all records when positioned by a join";
            checkBoxRemoveFilter.AutoSize = true;
            // Both labels are empty. The grid takes the remaining height and the check box gets a
            // fixed row.
            DataFormLayout.Build(this, new string[] { "", "" }, new Control[] { dataGridViewItems, checkBoxRemoveFilter }, buttonOK_Click);
            // Set after Build, which sized the form for two single rows.
            ClientSize = new System.Drawing.Size(600, 360);
        }

        private DataGridViewColumn AddColumn(DataGridViewColumn column, string property, string header) {
            column.DataPropertyName = property;
            column.HeaderText = header;
            dataGridViewItems.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// 要设定的数据源
        /// </summary>
        public DataSource DataSource {
            get { return _DataSource; }
            set {
                _DataSource = value;
                // The grid binds to the live ItemsInfo collection, so cell edits go straight into
                // the data source's entries.
                dataGridViewItems.DataSource = value == null ? null : value.ItemsInfo;
                checkBoxRemoveFilter.Checked = value != null && value.RemoveFilterFlag;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            if (DataSource != null) {
                // Commits the cell still being edited; otherwise its value is not in ItemsInfo yet
                // when it is checked below.
                dataGridViewItems.EndEdit();
                foreach (DataSourceItemInfo item in DataSource.ItemsInfo) {
                    if (string.IsNullOrEmpty(item.DisplayName)) {
                        // Returning without a DialogResult keeps the dialog open.
                        MessageBox.Show(Fennerel.Properties.Resources.DataSource_DataSourceItemDisplayNameNotEmpty);
                        return;
                    }
                    // A DataView can apply like only to text columns.
                    if (!string.IsNullOrEmpty(item.FilterValue) && item.DataType != typeof(string)
                        && (item.FilterSign == DataCompareSign.Contains || item.FilterSign == DataCompareSign.NotContains)) {
                        MessageBox.Show(Fennerel.Properties.Resources.DataSourceOption_NotUseContainsOrNotContains);
                        return;
                    }
                }
                DataSource.RemoveFilterFlag = checkBoxRemoveFilter.Checked;
                // The filter is built from the list the last Fill placed in the binding source,
                // and the Filter setter can itself start a Fill.
                DataSource.Filter = SqlExecuteAdapter.GenerateFilterSQL(DataSource.ItemsInfo, DataSource.BindingSource.DataSource);
            }
            // With no data source the dialog just closes with OK.
            DialogResult = DialogResult.OK;
        }
    }
}
