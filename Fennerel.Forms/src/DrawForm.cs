namespace Fennerel.Forms
{
    /// <summary>
    /// 绘制的形状
    /// </summary>
    public enum DrawForm
    {
        /// <summary>
        /// 默认绘制方式
        /// </summary>
        Default,
        /// <summary>
        /// 高亮度绘制
        /// </summary>
        HightLight,
        /// <summary>
        /// 灰度绘制
        /// </summary>
        Gray
    }
}
