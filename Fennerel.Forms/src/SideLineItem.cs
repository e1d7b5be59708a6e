using System;
using System.Reflection;

namespace Fennerel.Forms
{
    /// <summary>
    /// 选区中起获取作用的条目
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum SideLineItem
    {
        /// <summary>
        /// 类型
        /// </summary>
        Type,
        /// <summary>
        /// 线宽度
        /// </summary>
        Width,
        /// <summary>
        /// 颜色
        /// </summary>
        Color
    }
}
