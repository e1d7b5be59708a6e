using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms.Docking
{
    /// <summary>
    /// A form shown inside a DockPanel (not as a top-level window) with Show(panel, state). Its
    /// docking state is kept by its DockContentHandler.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class DockContent : Form, IDockContent
    {
        public DockContent()
        {
            this._DockHandler = new DockContentHandler(this);
            this._DockHandler.DockStateChanged += new EventHandler(DockHandler_DockStateChanged);
        }

        private DockContentHandler _DockHandler;
        [Browsable(false)]
        public DockContentHandler DockHandler
        {
            get { return this._DockHandler; }
        }

        /// <summary>
        /// The panel the content belongs to.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DockPanel DockPanel
        {
            get { return this.DockHandler.DockPanel; }
            set { this.DockHandler.DockPanel = value; }
        }

        /// <summary>
        /// The area the content is shown in.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DockState DockState
        {
            get { return this.DockHandler.DockState; }
            set { this.DockHandler.DockState = value; }
        }

        /// <summary>
        /// The text on the content's tab; the form's Text when none is set.
        /// </summary>
        [DefaultValue(null)]
        public string TabText
        {
            get { return this.DockHandler.TabText; }
            set { this.DockHandler.TabText = value; }
        }

        /// <summary>
        /// When true a user close only hides the content, which can be shown again.
        /// </summary>
        [DefaultValue(false)]
        public bool HideOnClose
        {
            get { return this.DockHandler.HideOnClose; }
            set { this.DockHandler.HideOnClose = value; }
        }

        /// <summary>
        /// The share of the panel's width (or height) its side area takes while it is on top there.
        /// </summary>
        [DefaultValue(0.25)]
        public double AutoHidePortion
        {
            get { return this.DockHandler.AutoHidePortion; }
            set { this.DockHandler.AutoHidePortion = value; }
        }

        /// <summary>
        /// Shows the content in the area of the panel, on top of the contents already there.
        /// </summary>
        public void Show(DockPanel dockPanel, DockState dockState)
        {
            this.DockHandler.Show(dockPanel, dockState);
        }

        /// <summary>
        /// Raised when the content moves to another panel or area.
        /// </summary>
        public event EventHandler DockStateChanged;

        protected virtual void OnDockStateChanged(EventArgs e)
        {
            if (this.DockStateChanged != null)
            {
                this.DockStateChanged(this, e);
            }
        }

        private void DockHandler_DockStateChanged(object sender, EventArgs e)
        {
            this.OnDockStateChanged(e);
        }

        /// <summary>
        /// Show and Hide tell the pane, which then shows another content or hides its side area.
        /// The base constructor may get here before the handler exists.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            if (this._DockHandler != null)
            {
                this._DockHandler.IsHidden = !value;
            }
        }

        /// <summary>
        /// With HideOnClose a user close that nothing else cancelled becomes a Hide.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel && this.HideOnClose && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
