using System;
using System.Reflection;
using Fennerel.Comment;

namespace Fennerel.Math
{
    /// <summary>
    /// 数据比较符
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public enum DataCompareSign
    {
        /// <summary>
        /// 等于
        /// </summary>
        Equal,
        /// <summary>
        /// 不等于
        /// </summary>
        NotEqual,
        /// <summary>
        /// 大于
        /// </summary>
        GreaterThan,
        /// <summary>
        /// 大于等于
        /// </summary>
        GreaterEqual,
        /// <summary>
        /// 小于
        /// </summary>
        LessThan,
        /// <summary>
        /// 小于等于
        /// </summary>
        LessEqual,
        /// <summary>
        /// 介于两值之间（含两端）
        /// </summary>
        Between,
        /// <summary>
        /// 包含
        /// </summary>
        [DisplayNameByCulture("DataCompareSign_Contains_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        Contains,
        /// <summary>
        /// 不包含
        /// </summary>
        [DisplayNameByCulture("DataCompareSign_NotContains_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        NotContains,
        /// <summary>
        /// 属于列举的值之一
        /// </summary>
        [DisplayNameByCulture("DataCompareSign_In_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        In,
        /// <summary>
        /// 自定义条件
        /// </summary>
        [DisplayNameByCulture("DataCompareSign_Custom_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        Custom
    }
}
