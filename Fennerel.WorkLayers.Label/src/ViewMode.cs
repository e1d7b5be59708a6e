using System.Reflection;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标签页面的查看模式
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum ViewMode
    {
        /// <summary>
        /// 单个标签
        /// </summary>
        General,
        /// <summary>
        /// 页面设置：整页标签，属性编辑标签页面本身
        /// </summary>
        PageSet,
        /// <summary>
        /// 整页标签
        /// </summary>
        Page,
        /// <summary>
        /// 网页
        /// </summary>
        Web
    }
}
