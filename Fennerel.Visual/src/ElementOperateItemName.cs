namespace Fennerel.Visual
{
    /// <summary>
    /// 元素上被操作的部位：元素本身、尺寸点、尺寸边、控制点、旋转点、旋转原点。
    /// </summary>
    public enum ElementOperateItemName
    {
        /// <summary>
        /// Null is the zero value, so a default instance names no part.
        /// </summary>
        Null,
        Elements,
        SizeDot,
        SizeSide,
        ControlPoint,
        RotatePoint,
        RotateOrigin
    }
}
