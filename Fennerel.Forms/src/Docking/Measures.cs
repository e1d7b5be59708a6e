/*
 * Holds the splitter size constant, 4.
 */
namespace Fennerel.Forms.Docking
{
    internal static class Measures
    {
        public const int SplitterSize = 4;
    }
}
