using System;

namespace Fennerel
{
    /// <summary>
    /// 添加对象事件参数
    /// </summary>
    /// <typeparam name="T">对象的类型</typeparam>
    public class AddObjectEventArgs<T> : EventArgs
    {
        private T _Object;

        /// <summary>
        /// 初始化 AddObjectEventArgs 类的新实例
        /// </summary>
        /// <param name="obj">添加的对象</param>
        public AddObjectEventArgs(T obj)
        {
            this._Object = obj;
        }

        /// <summary>
        /// 获取或设置添加的对象
        /// </summary>
        public T Object
        {
            get { return _Object; }
            set { _Object = value; }
        }
    }
}
