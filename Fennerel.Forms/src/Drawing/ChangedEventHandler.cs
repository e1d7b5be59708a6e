namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 值修改引发的事件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ChangedEventHandler<T>(object sender, ChangedEventArgs<T> e);
}
