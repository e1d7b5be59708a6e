namespace Fennerel.Visual
{
    /// <summary>
    /// 元素操作的类型。
    /// </summary>
    public enum ElementOperateType
    {
        /// <summary>
        /// Null is the zero value, so a default instance means no operation.
        /// </summary>
        Null,
        Move,
        Zoom,
        Rotate,
        MoveRotateOrigin,
        Control,
        Mirror,
        Shear
    }
}
