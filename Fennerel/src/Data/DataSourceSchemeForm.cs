using System;
using System.Windows.Forms;

namespace Fennerel.Data {
    /// <summary>
    /// 设定数据源读取的表或SQL语句
    /// </summary>
    public class DataSourceSchemeForm : Form {
        private TextBox textBoxTableName = new TextBox();
        private TextBox textBoxSQL = new TextBox();
        private DataSource _DataSource;
        private string _SQLMode;

        public DataSourceSchemeForm() {
            Text = "Data source scheme";
            textBoxSQL.Multiline = true;
            DataFormLayout.Build(this, new string[] { "Table", "SQL (empty: whole table)" },
                new Control[] { textBoxTableName, textBoxSQL }, buttonOK_Click);
            // Runs after Build so the 60 extra pixels are added to whatever height the layout
            // produced, giving the multiline SQL box room.
            ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height + 60);
        }

        /// <summary>
        /// 要设定的数据源
        /// </summary>
        public DataSource DataSource {
            get { return _DataSource; }
            set {
                _DataSource = value;
                // A null source clears both boxes, so text from an earlier source does not remain.
                textBoxTableName.Text = value == null ? "" : value.TableName;
                textBoxSQL.Text = value == null ? "" : value.SQL;
            }
        }

        /// <summary>
        /// 调用者打开此窗体的方式（数据编辑面板重新读取数据时为"From"）
        /// </summary>
        public string SQLMode {
            get { return _SQLMode; }
            set { _SQLMode = value; }
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            // Either a table name or SQL is enough; only both blank after trimming is rejected,
            // and the dialog then stays open.
            if (string.IsNullOrEmpty(textBoxTableName.Text.Trim()) && string.IsNullOrEmpty(textBoxSQL.Text.Trim())) {
                MessageBox.Show(Fennerel.Properties.Resources.DataSource_TableNameNotEmpty);
                return;
            }
            // With no DataSource assigned the dialog still closes with OK but stores nothing.
            if (DataSource != null) {
                DataSource.TableName = textBoxTableName.Text.Trim();
                DataSource.SQL = textBoxSQL.Text.Trim();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
