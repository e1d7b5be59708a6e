namespace Fennerel.Visual
{
    /// <summary>
    /// 标尺被纸张遮盖的方式。
    /// </summary>
    public enum CoveredType
    {
        /// <summary>
        /// As the first member, No is zero and so the default value.
        /// </summary>
        No,
        All,
        Left,
        Top,
        Right,
        Bottom
    }
}
