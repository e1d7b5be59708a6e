using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Fennerel.Forms.Docking
{
    /// <summary>
    /// The panes a container holds, in layout order.
    /// </summary>
    public class NestedPaneCollection : ReadOnlyCollection<DockPane>
    {
        internal NestedPaneCollection(IList<DockPane> panes)
            : base(panes)
        {
        }
    }
}
