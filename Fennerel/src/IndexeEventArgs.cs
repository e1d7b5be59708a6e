using System;

namespace Fennerel
{
    /// <summary>
    /// 索引替换事件参数
    /// </summary>
    /// <typeparam name="T">值的类型</typeparam>
    public class IndexeEventArgs<T> : EventArgs
    {
        private string _PropertyName;
        private T _OldValue;
        private T _NewValue;
        private int _Index;

        /// <summary>
        /// 初始化 IndexeEventArgs 类的新实例
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        /// <param name="oldValue">旧值</param>
        /// <param name="newValue">新值</param>
        /// <param name="index">索引位置</param>
        public IndexeEventArgs(string propertyName, T oldValue, T newValue, int index)
        {
            this._PropertyName = propertyName;
            this._OldValue = oldValue;
            this._NewValue = newValue;
            this._Index = index;
        }

        /// <summary>
        /// 获取属性名称
        /// </summary>
        public string PropertyName
        {
            get { return _PropertyName; }
        }
        /// <summary>
        /// 获取旧值
        /// </summary>
        public T OldValue
        {
            get { return _OldValue; }
        }
        /// <summary>
        /// 获取新值
        /// </summary>
        public T NewValue
        {
            get { return _NewValue; }
        }
        /// <summary>
        /// 获取索引位置
        /// </summary>
        public int Index
        {
            get { return _Index; }
        }
    }
}
