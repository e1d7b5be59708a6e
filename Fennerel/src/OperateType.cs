using System.Reflection;

namespace Fennerel
{
    /// <summary>
    /// 操作的分类
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum OperateType
    {
        /// <summary>
        /// 未分类
        /// </summary>
        Null,
        /// <summary>
        /// 属性操作
        /// </summary>
        Property,
        /// <summary>
        /// 信息通知
        /// </summary>
        Information,
        /// <summary>
        /// 自动状态
        /// </summary>
        Auto,
        /// <summary>
        /// 开始或结束
        /// </summary>
        BeginOrEnd,
        /// <summary>
        /// 图层操作
        /// </summary>
        Layer,
        /// <summary>
        /// 视图操作
        /// </summary>
        View
    }
}
