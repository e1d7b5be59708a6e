using System;
using System.Reflection;
using Fennerel.Comment;

namespace Fennerel.Data {
    /// <summary>
    /// 条件之间的连接符
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public enum DataJionSign {
        /// <summary>
        /// 并且
        /// </summary>
        [DisplayNameByCulture("DataJionSign_And_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        And,
        /// <summary>
        /// 或者
        /// </summary>
        [DisplayNameByCulture("DataJionSign_Or_DisplayNameByCulture", ClassName = "Fennerel.Properties.Resources,Fennerel")]
        Or
    }
}
