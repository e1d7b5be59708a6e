using System;
using System.Windows.Forms;

namespace Fennerel.Data {
    /// <summary>
    /// 连接一个新的 SQL Server 数据源（服务器、数据库、用户、密码、表）到主数据源容器
    /// </summary>
    public class MSSQLDataSourceForm : Form {
        private TextBox textBoxServer = new TextBox();
        private TextBox textBoxDatabaseName = new TextBox();
        private TextBox textBoxUserName = new TextBox();
        private TextBox textBoxPassword = new TextBox();
        private TextBox textBoxTableName = new TextBox();
        private DataSource _DataSource;

        public MSSQLDataSourceForm() {
            Text = "SQL Server";
            textBoxPassword.UseSystemPasswordChar = true;
            DataFormLayout.Build(this, new string[] { "Server", "Database", "User", "Password", "Table" },
                new Control[] { textBoxServer, textBoxDatabaseName, textBoxUserName, textBoxPassword, textBoxTableName }, buttonOK_Click);
        }

        public string Server {
            get { return textBoxServer.Text.Trim(); }
            set { textBoxServer.Text = value; }
        }
        public string DatabaseName {
            get { return textBoxDatabaseName.Text.Trim(); }
            set { textBoxDatabaseName.Text = value; }
        }
        public string UserName {
            get { return textBoxUserName.Text.Trim(); }
            set { textBoxUserName.Text = value; }
        }
        public string Password {
            // Unlike the other fields, the password is returned untrimmed, so leading and trailing
            // spaces are kept.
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
            // Password is the only field allowed to be empty; the other values are trimmed first,
            // so whitespace-only input is rejected too.
            if (string.IsNullOrEmpty(Server) || string.IsNullOrEmpty(DatabaseName) || string.IsNullOrEmpty(UserName) || string.IsNullOrEmpty(TableName))
                throw new ArgumentException(Fennerel.Properties.Resources.MSSQLDataSourceForm_DataSourceServerUserTableNotEmpty);
            MSSQLDataSource dataSource = new MSSQLDataSource(Server, DatabaseName, UserName, Password);
            // Name and TableName are both the table name, so the linked source is known by its
            // table.
            dataSource.Name = TableName;
            dataSource.TableName = TableName;
            // _DataSource is set only after linking succeeds; if anything above throws, DataSource
            // keeps its earlier value.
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
