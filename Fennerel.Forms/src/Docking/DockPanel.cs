using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms.Docking
{
    /// <summary>
    /// The docking host: a document area in the middle with left, right, top and bottom side
    /// areas, each behind a splitter. Contents go in with DockContent.Show(panel, state); a side
    /// area shows only while it has a shown content, sized by that content's AutoHidePortion.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class DockPanel : Panel
    {
        public DockPanel()
        {
            this.documentPane = new DockPane(this, DockState.Document);
            this.documentPane.Dock = DockStyle.Fill;
            // Docking runs from the last added control to the first: left and right take the full
            // height, top and bottom the width between them, the documents the rest. Each splitter
            // is added before its pane so that it docks just inside it.
            this.Controls.Add(this.documentPane);
            this.AddSide(DockState.DockBottom, DockStyle.Bottom);
            this.AddSide(DockState.DockTop, DockStyle.Top);
            this.AddSide(DockState.DockRight, DockStyle.Right);
            this.AddSide(DockState.DockLeft, DockStyle.Left);
        }

        private DockPane documentPane;
        private Dictionary<DockState, DockPane> sidePanes = new Dictionary<DockState, DockPane>();
        private Dictionary<DockState, Splitter> splitters = new Dictionary<DockState, Splitter>();

        private void AddSide(DockState dockState, DockStyle dockStyle)
        {
            DockPane pane = new DockPane(this, dockState);
            pane.Dock = dockStyle;
            pane.Visible = false;
            Splitter splitter = new Splitter();
            splitter.Dock = dockStyle;
            splitter.MinSize = MeasurePane.MinSize;
            splitter.MinExtra = MeasurePane.MinSize;
            if (dockStyle == DockStyle.Left || dockStyle == DockStyle.Right)
            {
                splitter.Width = Measures.SplitterSize;
            }
            else
            {
                splitter.Height = Measures.SplitterSize;
            }
            splitter.Visible = false;
            splitter.SplitterMoved += new SplitterEventHandler(splitter_SplitterMoved);
            splitter.Tag = pane;
            this.sidePanes.Add(dockState, pane);
            this.splitters.Add(dockState, splitter);
            this.Controls.Add(splitter);
            this.Controls.Add(pane);
        }

        /// <summary>
        /// The pane showing the area, null for Unknown, Float and Hidden.
        /// </summary>
        internal DockPane GetPane(DockState dockState)
        {
            if (dockState == DockState.Document)
            {
                return this.documentPane;
            }
            DockPane pane;
            this.sidePanes.TryGetValue(dockState, out pane);
            return pane;
        }

        /// <summary>
        /// The document on top of the document area, null when none is shown.
        /// </summary>
        public IDockContent ActiveDocument
        {
            get { return this.documentPane.ActiveContent; }
        }

        /// <summary>
        /// Every content placed in the document area, shown or hidden.
        /// </summary>
        public IDockContent[] Documents
        {
            get { return new List<IDockContent>(this.documentPane.Contents).ToArray(); }
        }

        /// <summary>
        /// Raised when another document comes on top, or the last one goes.
        /// </summary>
        public event EventHandler ActiveDocumentChanged;

        protected virtual void OnActiveDocumentChanged(EventArgs e)
        {
            if (this.ActiveDocumentChanged != null)
            {
                this.ActiveDocumentChanged(this, e);
            }
        }

        internal void OnPaneChanged(DockPane pane, bool activeChanged)
        {
            if (pane == this.documentPane)
            {
                if (activeChanged)
                {
                    this.OnActiveDocumentChanged(EventArgs.Empty);
                }
                return;
            }
            this.splitters[pane.DockState].Visible = pane.Visible;
            this.UpdateSideSize(pane);
        }

        /// <summary>
        /// Sizes a side pane to its active content's AutoHidePortion of the panel.
        /// </summary>
        internal void UpdateSideSize(DockPane pane)
        {
            if (pane == this.documentPane || pane.ActiveContent == null)
            {
                return;
            }
            double portion = pane.ActiveContent.DockHandler.AutoHidePortion;
            if (pane.Dock == DockStyle.Left || pane.Dock == DockStyle.Right)
            {
                pane.Width = System.Math.Max(MeasurePane.MinSize, (int)System.Math.Round(this.Width * portion));
            }
            else
            {
                pane.Height = System.Math.Max(MeasurePane.MinSize, (int)System.Math.Round(this.Height * portion));
            }
        }

        /// <summary>
        /// A dragged splitter stores the new size as the active content's share of the panel.
        /// </summary>
        private void splitter_SplitterMoved(object sender, SplitterEventArgs e)
        {
            DockPane pane = (DockPane)((Splitter)sender).Tag;
            if (pane.ActiveContent != null && this.Width > 0 && this.Height > 0)
            {
                if (pane.Dock == DockStyle.Left || pane.Dock == DockStyle.Right)
                {
                    pane.ActiveContent.DockHandler.AutoHidePortion = (double)pane.Width / this.Width;
                }
                else
                {
                    pane.ActiveContent.DockHandler.AutoHidePortion = (double)pane.Height / this.Height;
                }
            }
        }

        protected override void OnResize(EventArgs eventargs)
        {
            foreach (DockPane pane in this.sidePanes.Values)
            {
                this.UpdateSideSize(pane);
            }
            base.OnResize(eventargs);
        }
    }
}
