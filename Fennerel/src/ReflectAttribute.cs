using System;

namespace Fennerel
{
    /// <summary>
    /// 标记一个属性是否参与反射
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ReflectAttribute : Attribute
    {
        private bool _Reflect;

        /// <summary>
        /// 初始化 ReflectAttribute 类的新实例
        /// </summary>
        /// <param name="reflect">是否参与反射</param>
        public ReflectAttribute(bool reflect)
        {
            this._Reflect = reflect;
        }

        /// <summary>
        /// 获取是否参与反射
        /// </summary>
        public bool Reflect
        {
            get { return _Reflect; }
        }
    }
}
