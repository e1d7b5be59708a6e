using System;
using System.Reflection;

namespace Fennerel.Math
{
    /// <summary>
    /// 数据异常的类型
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public enum DataExceptionType
    {
        /// <summary>
        /// 未知错误
        /// </summary>
        Unknown,
        /// <summary>
        /// 类型错误
        /// </summary>
        TypeError,
        /// <summary>
        /// 格式错误
        /// </summary>
        FormatError,
        /// <summary>
        /// 超出范围
        /// </summary>
        OutReach,
        /// <summary>
        /// 无效字符
        /// </summary>
        InvalidChar,
        /// <summary>
        /// 空值
        /// </summary>
        Null,
        /// <summary>
        /// 精度不符
        /// </summary>
        PrecisionDisaccord,
        /// <summary>
        /// 没有结果
        /// </summary>
        NoResult,
        /// <summary>
        /// 结果错误
        /// </summary>
        ResultError
    }
}
