using System.Drawing.Design;

namespace Fennerel.Forms.Docking
{
    /// <summary>
    /// The editor DockAreas names for the property grid. No property of that type is shown in a
    /// grid, so it adds nothing to the plain editing of the flags.
    /// </summary>
    public class DockAreasEditor : UITypeEditor
    {
    }
}
