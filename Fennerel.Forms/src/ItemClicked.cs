namespace Fennerel.Forms
{
    /// <summary>
    /// 条目被点击后的处理方法
    /// </summary>
    /// <param name="sender">引发事件的对象</param>
    /// <param name="e">事件参数</param>
    public delegate void ItemClickedEventHandler(object sender, StringEventArgs e);
}
