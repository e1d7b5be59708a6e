using System;

namespace Fennerel
{
    /// <summary>
    /// 属性值替换事件参数
    /// </summary>
    public class PropertyReplaceEventArgs : EventArgs
    {
        private string _PropertyName;
        private object _OldValue;
        private object _NewValue;

        /// <summary>
        /// 初始化 PropertyReplaceEventArgs 类的新实例
        /// </summary>
        /// <param name="propertyName">属性名称</param>
        /// <param name="oldValue">旧值</param>
        /// <param name="newValue">新值</param>
        public PropertyReplaceEventArgs(string propertyName, object oldValue, object newValue)
        {
            this._PropertyName = propertyName;
            this._OldValue = oldValue;
            this._NewValue = newValue;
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
        public object OldValue
        {
            get { return _OldValue; }
        }
        /// <summary>
        /// 获取新值
        /// </summary>
        public object NewValue
        {
            get { return _NewValue; }
        }
    }
}
