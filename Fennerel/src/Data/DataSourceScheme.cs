using System;
using System.Reflection;
using Fennerel.Math;

namespace Fennerel.Data {
    /// <summary>
    /// 查询方案中的一列
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public class DataSourceScheme : ICloneable {
        private string _Name;
        private string _DisplayName;
        private string _TableName;
        /// <summary>
        /// Defaults to string until a type is assigned.
        /// </summary>
        private Type _DataType = typeof(string);
        private string _Expression;
        private string _FilterExpression;
        private DataCompareSign _FilterSign;
        private string _FilterValue;
        private DataJionSign _JionSign;
        private AggregateType _AggregateType;
        private bool _IsNotUpdate;
        private bool _ManualGenerationSQL;
        /// <summary>
        /// Visible by default, so a new column appears in the select list.
        /// </summary>
        private bool _Visible = true;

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
        /// 列所在的表
        /// </summary>
        public string TableName {
            get { return _TableName; }
            set { _TableName = value; }
        }
        /// <summary>
        /// 有表名时为“表名.列名”，否则为列名
        /// </summary>
        public string Key {
            // TableName "Orders" and Name "Id" give "Orders.Id"; a null or empty table name gives
            // just "Id".
            get { return string.IsNullOrEmpty(_TableName) ? _Name : _TableName + "." + _Name; }
        }
        /// <summary>
        /// 列的数据类型
        /// </summary>
        public Type DataType {
            get { return _DataType; }
            set { _DataType = value; }
        }
        /// <summary>
        /// 代替列的表达式
        /// </summary>
        public string Expression {
            get { return _Expression; }
            set { _Expression = value; }
        }
        /// <summary>
        /// 附加的筛选表达式
        /// </summary>
        public string FilterExpression {
            get { return _FilterExpression; }
            set { _FilterExpression = value; }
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
        /// <summary>
        /// 统计查询中的聚合方式
        /// </summary>
        public AggregateType AggregateType {
            get { return _AggregateType; }
            set { _AggregateType = value; }
        }
        /// <summary>
        /// 是否不参与 update 的 set
        /// </summary>
        public bool IsNotUpdate {
            get { return _IsNotUpdate; }
            set { _IsNotUpdate = value; }
        }
        /// <summary>
        /// 是否由调用者自己生成此列的更新语句（批量生成时跳过）
        /// </summary>
        public bool ManualGenerationSQL {
            get { return _ManualGenerationSQL; }
            set { _ManualGenerationSQL = value; }
        }
        /// <summary>
        /// 是否出现在 select 的列中
        /// </summary>
        public bool Visible {
            get { return _Visible; }
            set { _Visible = value; }
        }

        public object Clone() {
            // Shallow copy: each field is copied as a reference or a value, so reference-type
            // fields are shared with the original. Strings and Type objects cannot be changed in
            // place, so sharing them does not tie the clone to the original.
            return MemberwiseClone();
        }
    }
}
