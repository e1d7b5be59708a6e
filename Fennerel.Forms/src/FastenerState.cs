namespace Fennerel.Forms
{
    /// <summary>
    /// 按钮状态
    /// </summary>
    public enum FastenerState
    {
        /// <summary>
        /// 正常
        /// </summary>
        None,
        /// <summary>
        /// 鼠标已经移动到按钮上
        /// </summary>
        WillSelect,
        /// <summary>
        /// 选择按钮状态
        /// </summary>
        Selected,
   }
}
