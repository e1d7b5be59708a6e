namespace Fennerel.Visual
{
    /// <summary>
    /// 编辑点的类型。
    /// </summary>
    public enum FlagPointType
    {
        /// <summary>
        /// Members take the values 0 to 3 in declaration order, so inserting or reordering members
        /// shifts those values.
        /// </summary>
        Normal,
        Control,
        Rotate,
        RotateOrigin
    }
}
