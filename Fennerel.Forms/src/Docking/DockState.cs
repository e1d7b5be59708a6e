using System.Reflection;

namespace Fennerel.Forms.Docking
{
    /// <summary>
    /// Where a content is shown in its DockPanel: a side area, the document area, a floating
    /// window, or nowhere (Unknown, Hidden).
    /// </summary>
    [Obfuscation(Exclude = true)]
    public enum DockState
    {
        Unknown,
        Float,
        DockTop,
        DockLeft,
        DockBottom,
        DockRight,
        Document,
        Hidden
    }
}
