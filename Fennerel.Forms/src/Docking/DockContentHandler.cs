using System;
using System.Windows.Forms;

namespace Fennerel.Forms.Docking
{
    /// <summary>
    /// Carries the docking state of one content form: its DockPanel, the area it is shown in, the
    /// pane that holds it there and whether the user has hidden it.
    /// </summary>
    public class DockContentHandler
    {
        public DockContentHandler(Form form)
        {
            this._Form = form;
            // A content closed for good leaves its pane.
            this._Form.Disposed += new EventHandler(Form_Disposed);
        }

        private Form _Form;
        /// <summary>
        /// The content form.
        /// </summary>
        public Form Form
        {
            get { return this._Form; }
        }

        /// <summary>
        /// The content form as docking content.
        /// </summary>
        public IDockContent Content
        {
            get { return this._Form as IDockContent; }
        }

        private DockPanel _DockPanel;
        /// <summary>
        /// The panel the content belongs to; setting it moves the content to the same area there.
        /// </summary>
        public DockPanel DockPanel
        {
            get { return this._DockPanel; }
            set { this.SetDockPlace(value, this._DockState); }
        }

        private DockState _DockState = DockState.Unknown;
        /// <summary>
        /// The area the content is shown in; setting it moves the content there.
        /// </summary>
        public DockState DockState
        {
            get { return this._DockState; }
            set { this.SetDockPlace(this._DockPanel, value); }
        }

        /// <summary>
        /// The pane that holds the content, null when it is floating or not placed.
        /// </summary>
        private DockPane _Pane;

        private bool _IsHidden = true;
        /// <summary>
        /// True while the content form is not shown (before its first Show, after Hide).
        /// </summary>
        public bool IsHidden
        {
            get { return this._IsHidden; }
            set
            {
                if (this._IsHidden != value)
                {
                    this._IsHidden = value;
                    if (this._Pane != null)
                    {
                        this._Pane.RefreshChanges();
                    }
                }
            }
        }

        private string _TabText;
        /// <summary>
        /// The text on the content's tab; the form's Text when none is set.
        /// </summary>
        public string TabText
        {
            get { return this._TabText != null ? this._TabText : this._Form.Text; }
            set
            {
                this._TabText = value;
                if (this._Pane != null)
                {
                    this._Pane.RefreshChanges();
                }
            }
        }

        private bool _HideOnClose;
        /// <summary>
        /// When true a user close only hides the content.
        /// </summary>
        public bool HideOnClose
        {
            get { return this._HideOnClose; }
            set { this._HideOnClose = value; }
        }

        private double _AutoHidePortion = 0.25;
        /// <summary>
        /// The share of the DockPanel's width (left, right) or height (top, bottom) that the side
        /// area takes while this content is the active one there.
        /// </summary>
        public double AutoHidePortion
        {
            get { return this._AutoHidePortion; }
            set
            {
                this._AutoHidePortion = value;
                if (this._Pane != null)
                {
                    this._Pane.DockPanel.UpdateSideSize(this._Pane);
                }
            }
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

        /// <summary>
        /// Places the content in the area of the panel and shows it there as the active content.
        /// Unknown and Hidden place it nowhere and leave it hidden.
        /// </summary>
        public void Show(DockPanel dockPanel, DockState dockState)
        {
            this.SetDockPlace(dockPanel, dockState);
            if (this._Pane != null || dockState == DockState.Float)
            {
                this._Form.Show();
                if (this._Pane != null)
                {
                    this._Pane.ActiveContent = this.Content;
                }
            }
        }

        private void SetDockPlace(DockPanel dockPanel, DockState dockState)
        {
            if (dockPanel == this._DockPanel && dockState == this._DockState)
            {
                return;
            }
            if (this._Pane != null)
            {
                DockPane pane = this._Pane;
                this._Pane = null;
                pane.RemoveContent(this.Content);
            }
            this._DockPanel = dockPanel;
            this._DockState = dockState;
            if (dockPanel != null)
            {
                this._Pane = dockPanel.GetPane(dockState);
            }
            if (this._Pane != null)
            {
                this._Pane.AddContent(this.Content);
            }
            else if (dockPanel != null && dockState == DockState.Float)
            {
                // A floating content is an owned tool window of the panel's form.
                this._Form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                this._Form.TopLevel = true;
                this._Form.Owner = dockPanel.FindForm();
            }
            else
            {
                this._Form.Hide();
            }
            this.OnDockStateChanged(EventArgs.Empty);
        }

        private void Form_Disposed(object sender, EventArgs e)
        {
            if (this._Pane != null)
            {
                DockPane pane = this._Pane;
                this._Pane = null;
                pane.RemoveContent(this.Content);
            }
        }
    }
}
