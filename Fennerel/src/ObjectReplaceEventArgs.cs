using System;

namespace Fennerel
{
    /// <summary>
    /// 对象替换事件参数
    /// </summary>
    /// <typeparam name="T">对象的类型</typeparam>
    public class ObjectReplaceEventArgs<T> : EventArgs
    {
        private T _OldObject;
        private T _NewObject;

        /// <summary>
        /// 初始化 ObjectReplaceEventArgs 类的新实例
        /// </summary>
        /// <param name="oldObject">被替换的对象</param>
        /// <param name="newObject">新的对象</param>
        public ObjectReplaceEventArgs(T oldObject, T newObject)
        {
            this._OldObject = oldObject;
            this._NewObject = newObject;
        }

        /// <summary>
        /// 获取被替换的对象
        /// </summary>
        public T OldObject
        {
            get { return _OldObject; }
        }
        /// <summary>
        /// 获取新的对象
        /// </summary>
        public T NewObject
        {
            get { return _NewObject; }
        }
    }
}
