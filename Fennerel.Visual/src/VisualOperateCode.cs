using System;
using System.Reflection;

namespace Fennerel.Visual
{
    /// <summary>
    /// 操作代码。派生类（如 LabelOperateCode）定义各自的代码常量。
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class VisualOperateCode
    {
        private string _Code;

        /// <summary>
        /// The code is fixed at construction, and null is accepted. Equality is not overridden, so
        /// two instances with the same Code still compare unequal.
        /// </summary>
        public VisualOperateCode(string code)
        {
            this._Code = code;
        }

        /// <summary>
        /// 获取操作代码
        /// </summary>
        public string Code
        {
            get { return this._Code; }
        }
    }
}
