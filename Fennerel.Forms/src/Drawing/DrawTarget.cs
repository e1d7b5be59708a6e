namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 绘制目标
    /// </summary>
    public enum DrawTarget
    {
        /// <summary>
        /// 屏幕
        /// </summary>
        Display,
        /// <summary>
        /// 打印机
        /// </summary>
        Print,
        /// <summary>
        /// 打印预览
        /// </summary>
        PrintPreview,
        /// <summary>
        /// 图象
        /// </summary>
        Image,
        /// <summary>
        /// 打印测试
        /// </summary>
        PrintTest
    }
}
