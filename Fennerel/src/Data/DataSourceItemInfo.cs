using System;
using System.Reflection;
using Fennerel.Math;

namespace Fennerel.Data {
    /// <summary>
    /// 数据源的列信息（名称、显示名称、类型和筛选条件）
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public class DataSourceItemInfo : IKey<string> {
        private string _Name;
        private string _DisplayName;
        /// <summary>
        /// Stays string until UpdateItemsInfo sets the column's real type. The option form checks
        /// it before it allows Contains or NotContains.
        /// </summary>
        private Type _DataType = typeof(string);
        private DataCompareSign _FilterSign;
        private string _FilterValue;
        /// <summary>
        /// Defaults to And, the first member.
        /// </summary>
        private DataJionSign _JionSign;

        /// <summary>
        /// 列名
        /// </summary>
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        /// <summary>
        /// 列的数据类型
        /// </summary>
        public Type DataType {
            get { return _DataType; }
            set { _DataType = value; }
        }
        /// <summary>
        /// 筛选比较符
        /// </summary>
        public DataCompareSign FilterSign {
            get { return _FilterSign; }
            set { _FilterSign = value; }
        }
        /// <summary>
        /// 筛选值，为空时此列不参与筛选
        /// </summary>
        public string FilterValue {
            get { return _FilterValue; }
            set { _FilterValue = value; }
        }
        /// <summary>
        /// 与前一个筛选条件的连接符
        /// </summary>
        public DataJionSign JionSign {
            get { return _JionSign; }
            set { _JionSign = value; }
        }

        #region IKey 成员
        /// <summary>
        /// 键即列名
        /// </summary>
        public string Key {
            // The key is the column name. UpdateItemsInfo uses it to match an entry to a column,
            // so a renamed entry loses its settings on the next Fill.
            get { return _Name; }
        }
        public bool KeyEquals(string key) {
            // Exact, case-sensitive comparison, while the record indexer on DataSource ignores
            // case.
            return object.Equals(Key, key);
        }
        #endregion
    }
}
