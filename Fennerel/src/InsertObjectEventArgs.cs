using System;

namespace Fennerel
{
    /// <summary>
    /// 插入或移除对象事件参数
    /// </summary>
    /// <typeparam name="T">对象的类型</typeparam>
    public class InsertObjectEventArgs<T> : EventArgs
    {
        private int _Index;
        private T _Object;

        /// <summary>
        /// 初始化 InsertObjectEventArgs 类的新实例
        /// </summary>
        /// <param name="index">对象的索引位置</param>
        /// <param name="obj">对象</param>
        public InsertObjectEventArgs(int index, T obj)
        {
            this._Index = index;
            this._Object = obj;
        }

        /// <summary>
        /// 获取对象的索引位置
        /// </summary>
        public int Index
        {
            get { return _Index; }
        }
        /// <summary>
        /// 获取或设置对象
        /// </summary>
        public T Object
        {
            get { return _Object; }
            set { _Object = value; }
        }
    }
}
