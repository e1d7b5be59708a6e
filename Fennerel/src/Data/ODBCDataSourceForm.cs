using System;
using System.Data.Odbc;
using System.Windows.Forms;

namespace Fennerel.Data {
    /// <summary>
    /// 连接一个新的 ODBC 数据源（DSN 或连接字符串、用户、密码、表）到主数据源容器
    /// </summary>
    public class ODBCDataSourceForm : Form {
        private TextBox textBoxDsn = new TextBox();
        private TextBox textBoxUserName = new TextBox();
        private TextBox textBoxPassword = new TextBox();
        private TextBox textBoxTableName = new TextBox();
        private DataSource _DataSource;

        public ODBCDataSourceForm() {
            Text = "ODBC";
            textBoxPassword.UseSystemPasswordChar = true;
            DataFormLayout.Build(this, new string[] { "DSN or connection string", "User", "Password", "Table" },
                new Control[] { textBoxDsn, textBoxUserName, textBoxPassword, textBoxTableName }, buttonOK_Click);
        }

        /// <summary>
        /// DSN名称，或含有“=”的连接字符串
        /// </summary>
        public string Dsn {
            get { return textBoxDsn.Text.Trim(); }
            set { textBoxDsn.Text = value; }
        }
        public string UserName {
            // The user name is not trimmed here, unlike in the SQL Server form.
            get { return textBoxUserName.Text; }
            set { textBoxUserName.Text = value; }
        }
        public string Password {
            get { return textBoxPassword.Text; }
            set { textBoxPassword.Text = value; }
        }
        public string TableName {
            get { return textBoxTableName.Text.Trim(); }
            set { textBoxTableName.Text = value; }
        }
        /// <summary>
        /// 连接成功的数据源（以表名为名称）
        /// </summary>
        public DataSource DataSource {
            get { return _DataSource; }
        }

        /// <summary>
        /// 检查输入，打开数据源，读取表的记录并添加到主数据源容器；失败时引发带有提示信息的异常
        /// </summary>
        public DataSource LinkDataSource() {
            // User and password may be empty; only the DSN or connection string and the table are
            // required.
            if (string.IsNullOrEmpty(Dsn) || string.IsNullOrEmpty(TableName))
                throw new ArgumentException(Fennerel.Properties.Resources.ODBCDataSourceForm_DataSourceAndTableNotEmpty);
            ODBCDataSource dataSource = new ODBCDataSource();
            // Text containing "=" is taken as a whole connection string, and a non-empty user or
            // password replaces any uid or pwd already in it; otherwise the text is a DSN name.
            if (Dsn.Contains("=")) {
                OdbcConnectionStringBuilder csb = new OdbcConnectionStringBuilder(Dsn);
                if (!string.IsNullOrEmpty(UserName)) csb["uid"] = UserName;
                if (!string.IsNullOrEmpty(Password)) csb["pwd"] = Password;
                dataSource.Open(csb.ConnectionString);
            } else {
                dataSource.Open("", Dsn, UserName, Password);
            }
            dataSource.Name = TableName;
            dataSource.TableName = TableName;
            // _DataSource is set only after the link succeeds; on failure DataSource keeps its
            // earlier value.
            DataSourceContainer.MainContainer.LinkDataSource(dataSource);
            _DataSource = dataSource;
            return dataSource;
        }

        /// <summary>
        /// Any failure is shown as a message and the dialog stays open; DialogResult is set to OK
        /// only after a successful link.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            try {
                LinkDataSource();
                DialogResult = DialogResult.OK;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
