using System.Reflection;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 纸张类型，值与System.Drawing.Printing.PaperKind相同
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum PageType
    {
        /// <summary>
        /// 自定义纸张
        /// </summary>
        Custom = 0,
        /// <summary>
        /// A4纸（210 x 297 毫米）
        /// </summary>
        A4 = 9
    }
}
