using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms.Docking
{
    /// <summary>
    /// One area of a DockPanel. Its contents fill the area one above the other, the active one on
    /// top; a header strip carries a tab per shown content and a close button for the active one.
    /// </summary>
    [ToolboxItem(false)]
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class DockPane : Panel
    {
        internal DockPane(DockPanel dockPanel, DockState dockState)
        {
            this._DockPanel = dockPanel;
            this._DockState = dockState;
            this.InitializeComponent();
        }

        private DockPanel _DockPanel;
        /// <summary>
        /// The panel this pane belongs to.
        /// </summary>
        public DockPanel DockPanel
        {
            get { return this._DockPanel; }
        }

        private DockState _DockState;
        /// <summary>
        /// The area this pane shows.
        /// </summary>
        public DockState DockState
        {
            get { return this._DockState; }
        }

        private List<IDockContent> contents = new List<IDockContent>();
        /// <summary>
        /// Every content placed in this pane, shown or hidden.
        /// </summary>
        public ReadOnlyCollection<IDockContent> Contents
        {
            get { return this.contents.AsReadOnly(); }
        }

        private IDockContent _ActiveContent;
        /// <summary>
        /// The shown content on top; null when the pane shows nothing.
        /// </summary>
        public IDockContent ActiveContent
        {
            get { return this._ActiveContent; }
            set
            {
                IDockContent formerActive = this._ActiveContent;
                if (value != null && this.contents.Contains(value) && !value.DockHandler.IsHidden)
                {
                    this._ActiveContent = value;
                }
                this.RefreshChanges(formerActive);
            }
        }

        /// <summary>
        /// The user close of the active content (its form's Close, which HideOnClose turns into a
        /// Hide).
        /// </summary>
        public void CloseActiveContent()
        {
            if (this._ActiveContent != null)
            {
                this._ActiveContent.DockHandler.Form.Close();
            }
        }

        internal void AddContent(IDockContent content)
        {
            Form form = content.DockHandler.Form;
            form.Owner = null;
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            this.contents.Add(content);
            this.contentPanel.Controls.Add(form);
            this.RefreshChanges();
        }

        internal void RemoveContent(IDockContent content)
        {
            this.contents.Remove(content);
            this.contentPanel.Controls.Remove(content.DockHandler.Form);
            this.RefreshChanges();
        }

        /// <summary>
        /// Brings the pane in line with its contents: the active content (the first shown one when
        /// the active one is gone or hidden) goes on top, the tabs are rebuilt, and a side pane
        /// with nothing shown is hidden.
        /// </summary>
        internal void RefreshChanges()
        {
            this.RefreshChanges(this._ActiveContent);
        }

        private void RefreshChanges(IDockContent formerActive)
        {
            List<IDockContent> shown = this.contents.FindAll(delegate(IDockContent c) { return !c.DockHandler.IsHidden; });
            if (this._ActiveContent == null || !shown.Contains(this._ActiveContent))
            {
                this._ActiveContent = shown.Count > 0 ? shown[0] : null;
            }

            this.headerStrip.SuspendLayout();
            for (int i = this.headerStrip.Items.Count - 1; i >= 0; i--)
            {
                if (this.headerStrip.Items[i] != this.closeHost)
                {
                    this.headerStrip.Items[i].Dispose();
                }
            }
            foreach (IDockContent content in shown)
            {
                ToolStripButton tab = new ToolStripButton(content.DockHandler.TabText);
                tab.Checked = content == this._ActiveContent;
                tab.Tag = content;
                tab.Click += new EventHandler(tab_Click);
                this.headerStrip.Items.Add(tab);
            }
            this.closeHost.Visible = this._ActiveContent != null;
            this.headerStrip.ResumeLayout();

            if (this._ActiveContent != null)
            {
                this._ActiveContent.DockHandler.Form.BringToFront();
            }
            if (this._DockState != DockState.Document)
            {
                this.Visible = this._ActiveContent != null;
            }
            this._DockPanel.OnPaneChanged(this, formerActive != this._ActiveContent);
        }

        private void tab_Click(object sender, EventArgs e)
        {
            this.ActiveContent = (IDockContent)((ToolStripItem)sender).Tag;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.CloseActiveContent();
        }

        private ToolStrip headerStrip;
        private ToolStripControlHost closeHost;
        private Fastener closeButton;
        private Panel contentPanel;

        /// <summary>
        /// The content area is added first so it docks last, below the header.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentPanel = new Panel();
            this.headerStrip = new ToolStrip();
            this.closeButton = new Fastener();
            this.closeHost = new ToolStripControlHost(this.closeButton);
            this.SuspendLayout();
            this.contentPanel.Dock = DockStyle.Fill;
            if (this._DockState == DockState.Document)
            {
                this.contentPanel.BackColor = SystemColors.AppWorkspace;
            }
            this.closeButton.Type = FastenerType.Close;
            this.closeButton.Click += new EventHandler(closeButton_Click);
            this.closeHost.Alignment = ToolStripItemAlignment.Right;
            this.closeHost.AutoSize = false;
            this.closeHost.Size = new Size(16, 16);
            this.headerStrip.Dock = DockStyle.Top;
            this.headerStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.headerStrip.RenderMode = ToolStripRenderMode.System;
            this.headerStrip.CanOverflow = false;
            this.headerStrip.Items.Add(this.closeHost);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.headerStrip);
            this.ResumeLayout(false);
        }
    }
}
