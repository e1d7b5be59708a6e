/*
 * Connects the generic DataSource machinery to SQL Server through the SqlClient provider. The
 * four-argument Open builds a SQL-authentication connection string and forwards it to the
 * one-argument Open. That method tags the source as "MSSQL", creates any missing Connection,
 * Adapter and Command, and then hands over to the base class. GetConnection separately builds a
 * fresh, linked set of SqlClient objects from ConnectionString. Every constructor turns AutoUpdate
 * on, and the serialization hooks set AutoUpdate and the modified flag because constructors do not
 * run when an instance is deserialized.
 */
using System;
using System.Reflection;
using System.Data.Common;
using System.Data.SqlClient;
using System.Runtime.Serialization;

namespace Fennerel.Data {
    /// <summary>
    /// SQL Server 数据源对象
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public class MSSQLDataSource : DataSource {
        /// <summary>
        /// 用于管理此对象的更新状态的字段
        /// </summary>
        [NonSerialized]
        private bool _IsModified;

        /// <summary>
        /// 更改或检查此对象是否更改过
        /// </summary>
        public override bool IsModified {
            get {
                return _IsModified;
            }
            set {
                _IsModified = value;
            }
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context) {
            // The flag is not serialized, so a freshly loaded object is marked as changed rather
            // than left at false.
            _IsModified = true;
        }
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context) {
            // Runs before stored fields are restored and gives AutoUpdate the same starting value
            // the constructors set.
            AutoUpdate = true;
        }

        /// <summary>
        /// 初始化<see cref="MSSQLDataSource"/>的新实例
        /// </summary>
        /// <param name="server">服务器名称</param>
        /// <param name="databaseName">数据库名称</param>
        /// <param name="userName">连接用户名</param>
        /// <param name="password">连接用户密码</param>
        public MSSQLDataSource(string server, string databaseName, string userName, string password) {
            AutoUpdate = true;
            Open(server, databaseName, userName, password);
        }

        /// <summary>
        /// 初始化<see cref="MSSQLDataSource"/>的新实例
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public MSSQLDataSource(string connectionString) {
            AutoUpdate = true;
            Open(connectionString);
        }

        /// <summary>
        /// 初始化<see cref="MSSQLDataSource"/>的新实例
        /// </summary>
        public MSSQLDataSource() {
            AutoUpdate = true;
        }

        /// <summary>
        /// 打开与数据源的连接
        /// </summary>
        /// <param name="server">服务器名称</param>
        /// <param name="databaseName">数据库名称</param>
        /// <param name="userName">连接用户名</param>
        /// <param name="password">连接用户密码</param>
        public override void Open(string server, string databaseName, string userName, string password) {
            // Silently does nothing when the server, database or user name is null or empty; a
            // null password becomes an empty one.
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(databaseName) || string.IsNullOrEmpty(userName)) return;
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder();
            csb.DataSource = server;
            csb.InitialCatalog = databaseName;
            csb.IntegratedSecurity = false;
            csb.UserID = userName;
            csb.Password = password ?? "";
            Open(csb.ConnectionString);
        }
        /// <summary>
        /// 打开与数据源的连接
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public override void Open(string connectionString) {
            TypeName = "MSSQL";
            // Each object is created only if absent, so a second call keeps the existing
            // Connection and does not apply the new connection string to it here.
            if (Connection == null) Connection = new SqlConnection(connectionString);
            if (Adapter == null) Adapter = new SqlDataAdapter();
            if (Command == null) Command = new SqlCommand();
            // Re-linked on every call so the command always uses the current Connection.
            Command.Connection = Connection;
            base.Open(connectionString);
        }

        /// <summary>
        /// 由基类负责重写以实现获取和同数据库交互的各个对象
        /// </summary>
        /// <param name="connection">数据库连接对象</param>
        /// <param name="command">SQL语句对象</param>
        /// <param name="adapter">数据适配存储对象</param>
        /// <param name="builder">SQL语句生成器</param>
        protected override void GetConnection(out DbConnection connection, out DbCommand command, out DbDataAdapter adapter, out DbCommandBuilder builder) {
            // These objects are new on each call and separate from the Connection, Command and
            // Adapter properties. Attaching the builder to the adapter lets it derive update
            // statements from the adapter's select command.
            connection = new SqlConnection();
            command = new SqlCommand();
            adapter = new SqlDataAdapter();
            builder = new SqlCommandBuilder();

            connection.ConnectionString = ConnectionString;
            command.Connection = connection;
            adapter.SelectCommand = command;
            builder.DataAdapter = adapter;
        }
    }
}
