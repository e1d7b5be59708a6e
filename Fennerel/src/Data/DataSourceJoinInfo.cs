/*
 * Holds one table of a query scheme: its name, display name, whether it is the primary table after
 * from, and the on condition used when it is attached by left join. Instances are serializable and
 * can be copied with Clone.
 */
using System;
using System.Reflection;

namespace Fennerel.Data {
    /// <summary>
    /// 查询方案中的表及其与主表的连接条件
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public class DataSourceJoinInfo : ICloneable {
        private string _TableName;
        private string _DisplayName;
        private bool _IsPrimaryTable;
        /// <summary>
        /// Stored as given; the class does not check or parse the condition.
        /// </summary>
        private string _OuterJoinCondition;

        /// <summary>
        /// 表名
        /// </summary>
        public string TableName {
            get { return _TableName; }
            set { _TableName = value; }
        }
        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }
        /// <summary>
        /// 是否主表（from 之后的表），其他表以 left join 连接
        /// </summary>
        public bool IsPrimaryTable {
            get { return _IsPrimaryTable; }
            set { _IsPrimaryTable = value; }
        }
        /// <summary>
        /// left join 的 on 条件
        /// </summary>
        public string OuterJoinCondition {
            get { return _OuterJoinCondition; }
            set { _OuterJoinCondition = value; }
        }

        /// <summary>
        /// A shallow copy is enough here because every field is a string or a bool, so changing the
        /// copy never changes the original.
        /// </summary>
        public object Clone() {
            return MemberwiseClone();
        }
    }
}
