/*
 * Holds the pane minimum size constant, 24.
 */
using System.Windows.Forms;


namespace Fennerel.Forms.Docking
{
    internal static class MeasurePane
    {
        public const int MinSize = 24;
    }
}
