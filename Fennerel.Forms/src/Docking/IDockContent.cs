/*
 * Contract exposing a DockContentHandler through the read-only DockHandler property.
 */
using System.Windows.Forms;


namespace Fennerel.Forms.Docking
{
    public interface IDockContent
    {
        DockContentHandler DockHandler { get; }
    }
}
