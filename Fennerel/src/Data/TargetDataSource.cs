using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using Fennerel.Comment;

namespace Fennerel.Data {
    /// <summary>
    /// 绘图元素与数据源一列的绑定。数据源按名称在<see cref="DataSourceContainer.MainContainer"/>中查找
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public class TargetDataSource {
        private string _Name;
        private string _BindingName;
        private string _TableName;
        private string _ConnectionString;
        private string _TypeName;
        private string _SQLCode;
        /// <summary>
        /// 复制元素时不复制数据源本身，反序列化后按名称重新查找
        /// </summary>
        [NonSerialized]
        private DataSource _DataSource;

        /// <summary>
        /// 绑定的数据源被替换后发生
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<ObjectReplaceEventArgs<DataSource>> DataSourceChanged;

        protected virtual void OnDataSourceChanged(ObjectReplaceEventArgs<DataSource> e) {
            if (DataSourceChanged != null)
                DataSourceChanged(this, e);
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context) {
            // Writes the field directly instead of going through the DataSource setter, so the
            // saved type, connection string, table name and SQL keep their stored values and no
            // DataSourceChanged is raised.
            _DataSource = DataSourceContainer.MainContainer.DataSources[_Name];
        }

        /// <summary>
        /// 数据源名称；设置时在主数据源容器中查找同名的数据源并绑定到它
        /// </summary>
        [DisplayNameByCulture("TargetDataSource_Name_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [DescriptionByCulture("TargetDataSource_Name_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        public string Name {
            get { return _Name; }
            set {
                _Name = value;
                // _Name is set first and kept if the lookup yields null; a found source replaces
                // it and the other copied values through the setter.
                DataSource = DataSourceContainer.MainContainer.DataSources[value];
            }
        }
        /// <summary>
        /// 绑定的列名
        /// </summary>
        [DisplayNameByCulture("TargetDataSource_BindingName_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [DescriptionByCulture("TargetDataSource_BindingName_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        public string BindingName {
            get { return _BindingName; }
            set { _BindingName = value; }
        }
        /// <summary>
        /// 表名
        /// </summary>
        [DisplayNameByCulture("TargetDataSource_TableName_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        [DescriptionByCulture("TargetDataSource_TableName_DescriptionByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        public string TableName {
            get { return _TableName; }
            set { _TableName = value; }
        }
        /// <summary>
        /// 数据源的连接字符串（随标签保存）
        /// </summary>
        [Browsable(false)]
        public string ConnectionString {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }
        /// <summary>
        /// 数据源类型名称（随标签保存）
        /// </summary>
        [Browsable(false)]
        public string TypeName {
            get { return _TypeName; }
            set { _TypeName = value; }
        }
        /// <summary>
        /// 数据源的SQL语句（随标签保存）
        /// </summary>
        [Browsable(false)]
        public string SQLCode {
            get { return _SQLCode; }
            set { _SQLCode = value; }
        }

        /// <summary>
        /// 绑定的数据源；设置时取它的名称、类型、连接字符串、表名和SQL语句
        /// </summary>
        [Browsable(false)]
        public DataSource DataSource {
            get { return _DataSource; }
            set {
                // Assigning the source already bound raises no event and copies nothing.
                if (_DataSource != value) {
                    // The previous source is held so the event reports both the replaced and the
                    // new one.
                    DataSource old = _DataSource;
                    _DataSource = value;
                    // Unbinding with null keeps the copied name, type, connection string, table
                    // name and SQL.
                    if (value != null) {
                        _Name = value.Name;
                        _TypeName = value.TypeName;
                        _ConnectionString = value.ConnectionString;
                        _TableName = value.TableName;
                        _SQLCode = value.SQL;
                    }
                    OnDataSourceChanged(new ObjectReplaceEventArgs<DataSource>(old, value));
                }
            }
        }
    }
}
