using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Fennerel.Data {
    /// <summary>
    /// 数据源对象的基类：连接一个数据库的一张表（或一条SQL语句），把它的记录填充到
    /// <see cref="BindingSource"/>中，并维护记录的当前位置
    /// </summary>
    /// <remarks>
    /// 数据源保存在用户的数据源列表文件中，只保存连接信息、列信息和筛选设置，
    /// 记录本身在反序列化后第一次使用时重新从数据库读取（<see cref="AutoUpdate"/>）。
    /// </remarks>
    [Serializable, Obfuscation(Exclude = true)]
    public abstract class DataSource : IKey<string> {
        private string _Name;
        private string _TypeName;
        private string _ConnectionString;
        private string _TableName;
        private string _SQL;
        private string _Filter;
        private bool _RemoveFilterFlag;
        private bool _AutoUpdate;
        private bool _IsRowLocked;
        private int _RowLockedIndex;
        private DataKeyCollection<DataSourceItemInfo> _ItemsInfo = new DataKeyCollection<DataSourceItemInfo>();

        /// <summary>
        /// Connection objects, the binding source and positions are not serialized, so after
        /// loading from the list file they start as null, false or 0 until first use or Fill.
        /// </summary>
        [NonSerialized]
        private DbConnection _Connection;
        [NonSerialized]
        private DbDataAdapter _Adapter;
        [NonSerialized]
        private DbCommand _Command;
        [NonSerialized]
        private BindingSource _BindingSource;
        [NonSerialized]
        private int _InnerPosition;
        [NonSerialized]
        private bool _InnerProcessing;
        [NonSerialized]
        private bool _Positioning;

        /// <summary>
        /// 当数据源的当前位置被改变时发生（<see cref="InnerPosition"/>的改变不引发）
        /// </summary>
        [field: NonSerialized]
        public event EventHandler PositionChanged;

        protected virtual void OnPositionChanged(EventArgs e) {
            if (PositionChanged != null)
                PositionChanged(this, e);
        }

        #region 连接
        /// <summary>
        /// 数据源名称（在数据源容器中唯一）
        /// </summary>
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// 数据源类型名称，如"ODBC"、"MSSQL"
        /// </summary>
        public string TypeName {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
        /// <summary>
        /// 连接字符串
        /// </summary>
        public string ConnectionString {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }
        /// <summary>
        /// 数据源读取的表
        /// </summary>
        public string TableName {
            get { return _TableName; }
            set { _TableName = value; }
        }
        /// <summary>
        /// 读取数据的SQL语句，为空时读取整张表
        /// </summary>
        public string SQL {
            get { return _SQL; }
            set { _SQL = value; }
        }
        /// <summary>
        /// 是否在数据需要更新（<see cref="IsModified"/>）时，于下一次使用前自动重新读取数据
        /// </summary>
        public bool AutoUpdate {
            get { return _AutoUpdate; }
            set { _AutoUpdate = value; }
        }
        /// <summary>
        /// 更改或检查此对象是否更改过（数据需要重新读取）
        /// </summary>
        public abstract bool IsModified { get; set; }
        /// <summary>
        /// 由<see cref="Open(string)"/>建立的数据库连接
        /// </summary>
        public DbConnection Connection {
            get { return _Connection; }
            set { _Connection = value; }
        }
        /// <summary>
        /// 由<see cref="Open(string)"/>建立的数据适配器
        /// </summary>
        public DbDataAdapter Adapter {
            get { return _Adapter; }
            set { _Adapter = value; }
        }
        /// <summary>
        /// 由<see cref="Open(string)"/>建立的SQL命令，已关联到<see cref="Connection"/>
        /// </summary>
        public DbCommand Command {
            get { return _Command; }
            set { _Command = value; }
        }

        /// <summary>
        /// 打开与数据源的连接
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        public virtual void Open(string connectionString) {
            ConnectionString = connectionString;
        }
        /// <summary>
        /// 打开与数据源的连接
        /// </summary>
        public abstract void Open(string server, string databaseName, string userName, string password);

        /// <summary>
        /// 由基类负责重写以实现获取和同数据库交互的各个对象
        /// </summary>
        protected abstract void GetConnection(out DbConnection connection, out DbCommand command, out DbDataAdapter adapter, out DbCommandBuilder builder);
        #endregion

        #region 数据
        /// <summary>
        /// 从数据库读取<see cref="SQL"/>（为空时读取<see cref="TableName"/>整张表）的记录，
        /// 更新列信息并重新应用筛选
        /// </summary>
        public void Fill() {
            // Cleared before the read because UpdateItemsInfo goes through the BindingSource
            // getter, which would call Fill again while IsModified is still true. If the read
            // throws, the flag stays false and AutoUpdate does not retry it.
            IsModified = false;
            if (string.IsNullOrEmpty(SQL) && string.IsNullOrEmpty(TableName))
                throw new InvalidOperationException(Fennerel.Properties.Resources.DataSource_TableNameNotEmpty);
            DbConnection connection;
            DbCommand command;
            DbDataAdapter adapter;
            DbCommandBuilder builder;
            // The adapter's select command has to be the command returned here, since only command
            // gets the text and only adapter reads.
            GetConnection(out connection, out command, out adapter, out builder);
            // Replacing the list and filter moves the binding source position; the flag keeps that
            // from raising PositionChanged.
            _InnerProcessing = true;
            try {
                using (connection) {
                    // Without SQL the table name is passed through GetStandardSqlName before it
                    // goes into the statement.
                    command.CommandText = string.IsNullOrEmpty(SQL) ? "select * from " + SqlExecuteAdapter.GetStandardSqlName(TableName) : SQL;
                    DataTable table = new DataTable(TableName);
                    adapter.Fill(table);
                    InnerBindingSource.DataSource = table;
                    // The stored filter is reapplied to each freshly read table.
                    InnerBindingSource.Filter = Filter;
                }
                // Runs after the connection is disposed; it only reads the in-memory table's
                // columns.
                UpdateItemsInfo();
                _InnerPosition = InnerBindingSource.Position;
            } finally {
                _InnerProcessing = false;
            }
        }

        /// <summary>
        /// 按当前记录的列重建列信息，保留已有列的显示名称和筛选设置
        /// </summary>
        public void UpdateItemsInfo() {
            // The new list is built before ItemsInfo is cleared, so existing columns keep their
            // display name and filter settings. Columns no longer returned are dropped, new ones
            // take the descriptor's display name, and DataType is always refreshed.
            List<DataSourceItemInfo> items = new List<DataSourceItemInfo>();
            foreach (PropertyDescriptor pd in BindingSource.GetItemProperties(null)) {
                DataSourceItemInfo item = ItemsInfo[pd.Name];
                if (item == null) {
                    item = new DataSourceItemInfo();
                    item.Name = pd.Name;
                    item.DisplayName = pd.DisplayName;
                }
                item.DataType = pd.PropertyType;
                items.Add(item);
            }
            ItemsInfo.Clear();
            foreach (DataSourceItemInfo item in items) ItemsInfo.Add(item);
        }

        /// <summary>
        /// 列信息
        /// </summary>
        public DataKeyCollection<DataSourceItemInfo> ItemsInfo {
            get { return _ItemsInfo; }
        }

        /// <summary>
        /// Created lazily because the field is not serialized; the handler is attached once per
        /// instance.
        /// </summary>
        private BindingSource InnerBindingSource {
            get {
                if (_BindingSource == null) {
                    _BindingSource = new BindingSource();
                    _BindingSource.PositionChanged += new EventHandler(BindingSource_PositionChanged);
                }
                return _BindingSource;
            }
        }

        /// <summary>
        /// 绑定数据的<see cref="System.Windows.Forms.BindingSource"/>；数据需要更新且<see cref="AutoUpdate"/>
        /// 为真时先重新读取数据
        /// </summary>
        public BindingSource BindingSource {
            get {
                // Any read of Count, Current or the indexers can therefore start a database read,
                // and can throw whatever Fill throws.
                if (AutoUpdate && IsModified) Fill();
                return InnerBindingSource;
            }
        }

        /// <summary>
        /// 记录数（筛选后）
        /// </summary>
        public int Count {
            get { return BindingSource.Count; }
        }

        /// <summary>
        /// 数据过滤条件（DataView 的 RowFilter 语法），为空时显示全部记录
        /// </summary>
        public string Filter {
            get { return _Filter; }
            set {
                // Stored first, so a Fill started by the BindingSource getter below already
                // applies the new filter.
                _Filter = value;
                _InnerProcessing = true;
                try {
                    BindingSource.Filter = value;
                    // Filtering can move the current row; the read position follows it without
                    // raising the event.
                    _InnerPosition = BindingSource.Position;
                } finally {
                    _InnerProcessing = false;
                }
            }
        }

        /// <summary>
        /// 作为明细数据源被定位时，是否先去掉它的筛选，以便在全部记录中查找关联的记录
        /// </summary>
        public bool RemoveFilterFlag {
            get { return _RemoveFilterFlag; }
            set { _RemoveFilterFlag = value; }
        }

        /// <summary>
        /// 是否正在进行内部处理（读取数据、筛选），此时绑定的控件不必响应列表的变化
        /// </summary>
        public bool InnerProcessing {
            get { return _InnerProcessing; }
        }
        #endregion

        #region 位置
        /// <summary>
        /// 当前记录的位置；设置时移动<see cref="BindingSource"/>并引发<see cref="PositionChanged"/>事件。
        /// -1 表示没有当前记录
        /// </summary>
        public int Position {
            get { return _InnerPosition; }
            set {
                // The read position takes any value, even out of range; then the binding source is
                // left where it was, Current returns null, and the event is still raised.
                _InnerPosition = value;
                if (value >= 0 && value < Count) {
                    // The event is raised once below, not again from the BindingSource.
                    _Positioning = true;
                    try {
                        BindingSource.Position = value;
                    } finally {
                        _Positioning = false;
                    }
                }
                OnPositionChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// 只改变读取记录所用的位置，不移动<see cref="BindingSource"/>也不引发事件（打印时逐条读取记录用），
        /// 用<see cref="PositionSync"/>恢复到<see cref="BindingSource"/>的位置
        /// </summary>
        public int InnerPosition {
            get { return _InnerPosition; }
            set { _InnerPosition = value; }
        }

        /// <summary>
        /// 使读取记录所用的位置回到<see cref="BindingSource"/>的当前位置
        /// </summary>
        public void PositionSync() {
            _InnerPosition = BindingSource.Position;
        }

        private void BindingSource_PositionChanged(object sender, EventArgs e) {
            // The read position is synced on every move, even when the event is suppressed.
            _InnerPosition = _BindingSource.Position;
            if (!_InnerProcessing && !_Positioning)
                OnPositionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// 当前位置的记录，没有时为null
        /// </summary>
        public object Current {
            // Reads at the read position, not the binding source position, so it follows
            // InnerPosition while printing.
            get { return _InnerPosition >= 0 && _InnerPosition < Count ? BindingSource[_InnerPosition] : null; }
        }

        /// <summary>
        /// 当前位置记录指定列的值
        /// </summary>
        public object this[string column] {
            get { return this[_InnerPosition, column]; }
        }

        /// <summary>
        /// 指定位置记录指定列的值，位置或列不存在时为null
        /// </summary>
        public object this[int row, string column] {
            get {
                if (row < 0 || row >= Count || string.IsNullOrEmpty(column))
                    return null;
                // The column name is matched case-insensitively.
                PropertyDescriptor pd = BindingSource.GetItemProperties(null).Find(column, true);
                return pd == null ? null : pd.GetValue(BindingSource[row]);
            }
        }

        /// <summary>
        /// 指定位置的记录在未筛选的表中的行号，用于识别记录
        /// </summary>
        public int GetKey(int position) {
            if (position < 0 || position >= Count)
                return -1;
            DataRowView row = BindingSource[position] as DataRowView;
            // The row index in the underlying DataTable does not change when a filter or sort is
            // applied. Items that are not DataRowView fall back to their position.
            return row == null ? position : row.Row.Table.Rows.IndexOf(row.Row);
        }

        /// <summary>
        /// 是否锁定了一行（锁定后绘图容器定位数据时不再移动此数据源）
        /// </summary>
        public bool IsRowLocked {
            get { return _IsRowLocked; }
            set { _IsRowLocked = value; }
        }
        /// <summary>
        /// 锁定的行
        /// </summary>
        public int RowLockedIndex {
            get { return _RowLockedIndex; }
            set { _RowLockedIndex = value; }
        }
        #endregion

        #region IKey 成员
        /// <summary>
        /// The key is the name, so renaming a data source changes how collections find it.
        /// </summary>
        public string Key {
            get { return Name; }
        }
        public bool KeyEquals(string key) {
            // Exact, case-sensitive comparison; a null name matches only a null key.
            return object.Equals(Key, key);
        }
        #endregion

        /// <summary>
        /// 返回数据源名称
        /// </summary>
        public override string ToString() {
            return Name;
        }
    }
}
