/*
 * Connects the generic DataSource machinery to an ODBC driver through a data source name. The
 * four-argument Open ignores its server argument, builds a DSN connection string with uid and pwd,
 * and forwards it to the one-argument Open. That method tags the source as "ODBC", creates any
 * missing Connection, Adapter and Command, and then calls the base class. GetConnection builds a
 * separate, linked set of Odbc objects from ConnectionString, while the constructors and
 * serialization hooks manage AutoUpdate and the modified flag.
 */
using System;
using System.Reflection;
using System.Data.Common;
using System.Data.Odbc;
using System.Runtime.Serialization;

namespace Fennerel.Data {
    /// <summary>
    /// ODBC 数据源对象
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public class ODBCDataSource : DataSource {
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
            // The flag is not serialized and would load as false; setting it here marks every
            // loaded instance as changed.
            _IsModified = true;
        }
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context) {
            // Constructors do not run during deserialization, so this sets AutoUpdate before the
            // stored fields are restored.
            AutoUpdate = true;
        }

        /// <summary>
        /// 初始化<see cref="ODBCDataSource"/>的新实例
        /// </summary>
        /// <param name="dsn">DSN名称</param>
        /// <param name="userName">连接用户名</param>
        /// <param name="password">连接用户密码</param>
        public ODBCDataSource(string dsn, string userName, string password) {
            AutoUpdate = true;
            // The empty server only fills the signature; the DSN goes in the second slot.
            Open("", dsn, userName, password);
        }

        /// <summary>
        /// 初始化<see cref="ODBCDataSource"/>的新实例
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public ODBCDataSource(string connectionString) {
            AutoUpdate = true;
            Open(connectionString);
        }

        /// <summary>
        /// 初始化<see cref="ODBCDataSource"/>的新实例
        /// </summary>
        public ODBCDataSource() {
            AutoUpdate = true;
        }

        /// <summary>
        /// 打开与数据源的连接
        /// </summary>
        /// <param name="server">服务器名称(对ODBC无效)</param>
        /// <param name="dsn">DSN名称</param>
        /// <param name="userName">连接用户名</param>
        /// <param name="password">连接用户密码</param>
        public override void Open(string server, string dsn, string userName, string password) {
            // Only the DSN is required; a null user name or password becomes an empty uid or pwd
            // entry, so both keys are always written.
            if (string.IsNullOrEmpty(dsn)) return;
            OdbcConnectionStringBuilder csb = new OdbcConnectionStringBuilder();
            csb.Dsn = dsn;
            csb["uid"] = userName ?? "";
            csb["pwd"] = password ?? "";
            Open(csb.ConnectionString);
        }
        /// <summary>
        /// 打开与数据源的连接
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public override void Open(string connectionString) {
            TypeName = "ODBC";
            // Existing objects are kept, so repeating Open neither replaces the Connection nor
            // applies a new connection string to it here.
            if (Connection == null) Connection = new OdbcConnection(connectionString);
            if (Adapter == null) Adapter = new OdbcDataAdapter();
            if (Command == null) Command = new OdbcCommand();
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
            // Creates a fresh set of objects on each call, independent of the Connection property;
            // the command builder attached to the adapter can derive update statements from its
            // select command.
            connection = new OdbcConnection();
            command = new OdbcCommand();
            adapter = new OdbcDataAdapter();
            builder = new OdbcCommandBuilder();

            connection.ConnectionString = ConnectionString;
            command.Connection = connection;
            adapter.SelectCommand = command;
            builder.DataAdapter = adapter;
        }
    }
}
