using System;
using System.ComponentModel;

namespace Fennerel.Comment
{
    /// <summary>
    /// 分类特性，其文本按资源键从 ClassName 指定的资源类中取得
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class CategoryByCultureAttribute : CategoryAttribute
    {
        private string _ClassName;

        /// <summary>
        /// 初始化 CategoryByCultureAttribute 类的新实例
        /// </summary>
        /// <param name="resourceKey">资源键</param>
        public CategoryByCultureAttribute(string resourceKey)
            : base(resourceKey)
        {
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
        /// 取得资源中的分类名称（CategoryAttribute 在第一次读取 Category 时调用）
        /// </summary>
        /// <param name="value">资源键</param>
        /// <returns>分类名称</returns>
        protected override string GetLocalizedString(string value)
        {
            return CommentCatch.CatchString(_ClassName, value);
        }
    }
}
