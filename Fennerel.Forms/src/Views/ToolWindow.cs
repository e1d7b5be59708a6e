using System;
using System.Reflection;
using Fennerel.Forms.Docking;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// A docked tool window that reports when it moves to another DockPanel, so that it can follow
    /// the panel's views.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class ToolWindow : DockContent
    {
        /// <summary>
        /// The panel last reported by DockPanelChanged.
        /// </summary>
        private DockPanel _FormerDockPanel;

        /// <summary>
        /// Raised when the tool window moves to another DockPanel (or leaves one).
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<DockPanel>> DockPanelChanged;

        protected virtual void OnDockPanelChanged(ObjectReplaceEventArgs<DockPanel> e)
        {
            if (this.DockPanelChanged != null)
            {
                this.DockPanelChanged(this, e);
            }
        }

        protected override void OnDockStateChanged(EventArgs e)
        {
            if (this.DockPanel != this._FormerDockPanel)
            {
                DockPanel former = this._FormerDockPanel;
                this._FormerDockPanel = this.DockPanel;
                this.OnDockPanelChanged(new ObjectReplaceEventArgs<DockPanel>(former, this.DockPanel));
            }
            base.OnDockStateChanged(e);
        }
    }
}
