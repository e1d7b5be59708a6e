using Fennerel.Comment;

namespace Fennerel.Forms
{
    /// <summary>
    /// 按钮类型
    /// </summary>
    public enum FastenerType
    {
        /// <summary>
        /// 最小化按钮
        /// </summary>
        Min,
        /// <summary>
        /// 最大化按钮
        /// </summary>
        Max,
        /// <summary>
        /// 窗体关闭按钮
        /// </summary>
        Close,
        /// <summary>
        /// 使窗体固定在左边或者右边的按钮
        /// </summary>
        Sprig,
        /// <summary>
        /// 菜单按钮
        /// </summary>
        Menu,
        /// <summary>
        /// 左箭头按钮
        /// </summary>
        LeftArrow,
        /// <summary>
        /// 右箭头按钮
        /// </summary>
        RightArrow
    }
}
