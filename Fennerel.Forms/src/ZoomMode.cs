namespace Fennerel.Forms
{
    /// <summary>
    /// Numbered 0 to 4 in this order; add new modes after Custom to keep the existing values.
    /// </summary>
    enum ZoomMode
    {
        /// <summary>
        /// 实际大小
        /// </summary>
        ActualSize,
        /// <summary>
        /// 整页
        /// </summary>
        FullPage,
        /// <summary>
        /// 整行
        /// </summary>
        PageWidth,
        /// <summary>
        /// 两页
        /// </summary>
        TwoPages,
        /// <summary>
        /// 自定义
        /// </summary>
        Custom
    }
}
