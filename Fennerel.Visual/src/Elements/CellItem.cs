namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 表格元素的部位。
    /// </summary>
    public enum CellItem
    {
        /// <summary>
        /// Null is the zero value, so a default instance names no part.
        /// </summary>
        Null,
        Cell,
        HorizontalLine,
        VerticalLine
    }
}
