namespace Fennerel.Forms.Drawing.Design
{
    /// <summary>
    /// SizeF 的类型转换器（宽、高可展开编辑）。
    /// </summary>
    public class SizeFConverter : System.Drawing.SizeFConverter
    {
    }
}
