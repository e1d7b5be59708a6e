using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

namespace Fennerel.Data {
    /// <summary>
    /// 数据源容器。<see cref="MainContainer"/>保存用户连接的全部数据源，
    /// 每个绘图容器另有一个容器，保存它用到的数据源
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public class DataSourceContainer {
        /// <summary>
        /// Shared by the whole process; every converter and dialog that reads MainContainer sees
        /// the same list.
        /// </summary>
        private static DataSourceContainer _MainContainer = new DataSourceContainer();
        private static List<string> _DefaultDataDirectories = new List<string>();
        private DataKeyCollection<DataSource> _DataSources = new DataKeyCollection<DataSource>();

        /// <summary>
        /// 程序的主数据源容器（用户的数据源列表）
        /// </summary>
        public static DataSourceContainer MainContainer {
            get { return _MainContainer; }
        }

        /// <summary>
        /// 查找数据文件（如图片）的默认目录
        /// </summary>
        public static List<string> DefaultDataDirectories {
            get { return _DefaultDataDirectories; }
        }

        /// <summary>
        /// 容器中的数据源
        /// </summary>
        public DataKeyCollection<DataSource> DataSources {
            get { return _DataSources; }
        }

        /// <summary>
        /// 添加了数据源后发生
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<AddObjectEventArgs<DataSource>> AddedDataSource;
        /// <summary>
        /// 移除了数据源后发生
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<AddObjectEventArgs<DataSource>> RemovedDataSource;

        protected virtual void OnAddedDataSource(AddObjectEventArgs<DataSource> e) {
            if (AddedDataSource != null)
                AddedDataSource(this, e);
        }
        protected virtual void OnRemovedDataSource(AddObjectEventArgs<DataSource> e) {
            if (RemovedDataSource != null)
                RemovedDataSource(this, e);
        }

        /// <summary>
        /// 添加数据源；已有另一个同名数据源时引发异常
        /// </summary>
        public void AddDataSource(DataSource dataSource) {
            if (string.IsNullOrEmpty(dataSource.Name))
                throw new ArgumentException(Fennerel.Properties.Resources.DataSource_DataSourceNameNotEmpty);
            // Only a different object with the same name is rejected; the check does not stop the
            // same instance from being added again.
            if (DataSources.ContainsKey(dataSource.Name) && DataSources[dataSource.Name] != dataSource)
                throw new ArgumentException(Fennerel.Properties.Resources.DataSourceContainer_NotAddSameName);
            DataSources.Add(dataSource);
            // Raised only after the add succeeds.
            OnAddedDataSource(new AddObjectEventArgs<DataSource>(dataSource));
        }

        /// <summary>
        /// 移除数据源
        /// </summary>
        public void RemoveDataSource(DataSource dataSource) {
            // Raised only when something was actually removed.
            if (DataSources.Remove(dataSource))
                OnRemovedDataSource(new AddObjectEventArgs<DataSource>(dataSource));
        }

        /// <summary>
        /// 读取新连接的数据源的记录并添加到容器中；读取失败时引发异常
        /// </summary>
        public void LinkDataSource(DataSource dataSource) {
            try {
                // Fill runs before the add, so a failed read leaves the container unchanged; the
                // original exception is kept as the inner exception.
                dataSource.Fill();
            } catch (Exception ex) {
                throw new InvalidOperationException(Fennerel.Properties.Resources.DataSourceContainer_LinkDataSourceFail + Environment.NewLine + ex.Message, ex);
            }
            AddDataSource(dataSource);
        }

        /// <summary>
        /// 从文件读取数据源列表并添加到容器中（记录在第一次使用时读取）
        /// </summary>
        public void LoadDataSources(string file) {
            DataSource[] dataSources;
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read)) {
                // The file has to hold a DataSource array, or the cast throws. The loaded sources
                // carry no connection and no records.
                dataSources = (DataSource[])new BinaryFormatter().Deserialize(stream);
            }
            foreach (DataSource dataSource in dataSources) {
                // A name already in the container is skipped and the existing source is kept. A
                // null or empty name reaches AddDataSource and throws.
                if (!DataSources.ContainsKey(dataSource.Name))
                    AddDataSource(dataSource);
            }
        }

        /// <summary>
        /// 把容器中的数据源列表保存到文件
        /// </summary>
        public void StoreDataSources(string file) {
            DataSource[] dataSources = new DataSource[DataSources.Count];
            DataSources.CopyTo(dataSources, 0);
            // FileMode.Create overwrites any existing file. Only the serialized fields are
            // written: connection settings, column information and filter settings.
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write)) {
                new BinaryFormatter().Serialize(stream, dataSources);
            }
        }
    }
}
