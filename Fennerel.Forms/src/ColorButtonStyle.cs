using System.Drawing;
using System.Windows.Forms;
using Fennerel.Forms;
using System.Drawing.Drawing2D;
using Fennerel.Comment;

namespace Fennerel.Forms
{
    /// <summary>
    /// Numbering starts at 1, so default(ColorButtonStyle), which is 0, matches no member.
    /// </summary>
    public enum ColorButtonStyle
    {
        /// <summary>
        /// 仅仅绘制边框
        /// </summary>
        Rectangle = 1,
        /// <summary>
        ///仅仅绘制矩形
        /// </summary>
        FillRectangle,
        /// <summary>
        /// 绘制文字
        /// </summary>
        Font,
    }
}
