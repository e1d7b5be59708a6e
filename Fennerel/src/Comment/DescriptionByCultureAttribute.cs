/*
 * Supplies a description whose text is looked up by resource key in the resource class named by
 * ClassName, via CommentCatch.CatchString, each time Description is read.
 */
using System;
using System.ComponentModel;

namespace Fennerel.Comment
{
    /// <summary>
    /// 说明特性，其文本按资源键从 ClassName 指定的资源类中取得
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class DescriptionByCultureAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Kept beside the base value because the overridden Description uses this key for every
        /// lookup.
        /// </summary>
        private string _ResourceKey;
        private string _ClassName;

        /// <summary>
        /// 初始化 DescriptionByCultureAttribute 类的新实例
        /// </summary>
        /// <param name="resourceKey">资源键</param>
        public DescriptionByCultureAttribute(string resourceKey)
            : base(resourceKey)
        {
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
        /// 获取资源中的说明
        /// </summary>
        public override string Description
        {
            // The lookup runs on every read, so a ClassName set after construction still takes
            // effect.
            get { return CommentCatch.CatchString(_ClassName, _ResourceKey); }
        }
    }
}
