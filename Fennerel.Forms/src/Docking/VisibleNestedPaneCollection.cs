using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Fennerel.Forms.Docking
{
    /// <summary>
    /// The panes of a NestedPaneCollection that are visible when it is built.
    /// </summary>
    public class VisibleNestedPaneCollection : ReadOnlyCollection<DockPane>
    {
        internal VisibleNestedPaneCollection(NestedPaneCollection panes)
            : base(new List<DockPane>(panes).FindAll(delegate(DockPane pane) { return pane.Visible; }))
        {
        }
    }
}
