using System.Reflection;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标签的边线。LableDataLayer.SideLineType 以整数保存它，默认 0（无）。
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum SideLineType
    {
        /// <summary>
        /// 无边线
        /// </summary>
        None = 0,
        /// <summary>
        /// 实线边框
        /// </summary>
        BorderLine = 1,
        /// <summary>
        /// 虚线裁切线
        /// </summary>
        CuttingLine = 2,
        /// <summary>
        /// 点线
        /// </summary>
        Point = 3
    }
}
