using System;
using System.ComponentModel;

namespace Fennerel.Comment
{
    /// <summary>
    /// 显示名称特性，其文本按资源键从 ClassName 指定的资源类中取得
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Event)]
    public class DisplayNameByCultureAttribute : DisplayNameAttribute
    {
        private string _ResourceKey;
        private string _ClassName;

        /// <summary>
        /// 初始化 DisplayNameByCultureAttribute 类的新实例
        /// </summary>
        /// <param name="resourceKey">资源键</param>
        public DisplayNameByCultureAttribute(string resourceKey)
            : base(resourceKey)
        {
            // The base also receives the key, so the base's stored value is the raw key. The
            // override below resolves it instead.
            _ResourceKey = resourceKey;
        }

        /// <summary>
        /// 获取或设置资源类的程序集限定名，如 "Fennerel.Properties.Resources, Fennerel"
        /// </summary>
        public string ClassName
        {
            get { return _ClassName; }
            set { _ClassName = value; }
        }

        /// <summary>
        /// 获取资源中的显示名称
        /// </summary>
        public override string DisplayName
        {
            // Resolved on every read, not once, so the text follows the current UI culture. With
            // no ClassName the key itself is returned.
            get { return CommentCatch.CatchString(_ClassName, _ResourceKey); }
        }
    }
}
