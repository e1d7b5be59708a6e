using System;

namespace Fennerel.Data {
    /// <summary>
    /// 以键识别的对象
    /// </summary>
    /// <typeparam name="T">键的类型</typeparam>
    public interface IKey<T> {
        /// <summary>
        /// 获取对象的键
        /// </summary>
        T Key { get; }
        /// <summary>
        /// 判断对象的键是否等于指定的键
        /// </summary>
        bool KeyEquals(T key);
    }
}
