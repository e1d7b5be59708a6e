using System;
using System.Reflection;
using Fennerel.Comment;

namespace Fennerel.Data {
    /// <summary>
    /// 统计查询中列的聚合方式
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public enum AggregateType {
        /// <summary>
        /// Members have no explicit values, so they number from 0 in this order and None is 0.
        /// Inserting or reordering members changes the stored numbers. If the resource class or key
        /// is missing, the key itself is shown.
        /// </summary>
        [DisplayNameByCulture("AggregateType_None_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        None,
        [DisplayNameByCulture("AggregateType_Avg_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        Avg,
        [DisplayNameByCulture("AggregateType_Count_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        Count,
        [DisplayNameByCulture("AggregateType_Max_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        Max,
        [DisplayNameByCulture("AggregateType_Min_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        Min,
        [DisplayNameByCulture("AggregateType_Sum_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        Sum,
        [DisplayNameByCulture("AggregateType_GroupConcat_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        GroupConcat,
        [DisplayNameByCulture("AggregateType_GroupBy_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        GroupBy
    }
}
