using System.Reflection;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 插入点的选择方式
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum LocalityStyles
    {
        /// <summary>
        /// Numbered in order: Top=0, Bottom=1, Left=2, Right=3; reordering changes the values.
        /// </summary>
        Top,
        Bottom,
        Left,
        Right,

        // Fennerel.Visual.VisualScale names the sides in other words.
        AboveTop = Top,
        BelowBottom = Bottom,
        LeftLeft = Left,
        RightRight = Right,
    }
}
