namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 选定项事件
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GraphicsSlipEventHandler(object sender, GraphicsSlipArgs e);
}
