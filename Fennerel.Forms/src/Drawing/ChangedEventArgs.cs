using System;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 值修改事件参数，携带修改前的值
    /// </summary>
    /// <typeparam name="T">值的类型</typeparam>
    public class ChangedEventArgs<T> : EventArgs
    {
        private T _Former;

        /// <summary>
        /// Former holds the value before the change; the current value is not carried here.
        /// </summary>
        public ChangedEventArgs(T former)
        {
            _Former = former;
        }

        /// <summary>
        /// 修改前的值
        /// </summary>
        public T Former
        {
            get { return _Former; }
        }
    }
}
