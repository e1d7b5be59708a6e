using System.Reflection;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标签工作层的操作模式
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum OperateMode
    {
        /// <summary>
        /// 设计：元素可以创建、移动和编辑
        /// </summary>
        Design,
        /// <summary>
        /// 填写：只有激活的数据元素接受输入
        /// </summary>
        Fill
    }
}
