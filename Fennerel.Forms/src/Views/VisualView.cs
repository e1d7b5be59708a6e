/*
 * Hosts a current canvas inside a Windows Forms view and passes most work on to it: painting,
 * printing, key, mouse and drag input, commands and the angle, origin and zoom checks. Setting
 * CurrentCanvas detaches handlers from the old canvas and attaches them to the new one. It also
 * copies the view's GraphicsUnit into the new canvas and, for a SingleDataLayerDocument, points
 * the document's DataLayer at the canvas's work layer. Canvas events come back as view
 * notifications and PageSettings updates. The separate Canvases list, which setting CurrentCanvas
 * does not fill, drives DisplaySize and is disposed by CloseDocument.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Documents;
using Fennerel.Forms.Drawing;
using Fennerel.WorkLayers;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// 可视化视图
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]

    public class VisualView : View
    {
        public VisualView()
        {
        }

        /// <summary>
        /// Null means no canvas. Every input, print and check path tests for null and then falls
        /// back to base behaviour only.
        /// </summary>
        private ICanvas _CurrentCanvas;
        /// <summary>
        /// 当前画布
        /// </summary>
        /// <remarks>画布是绘制数据的图纸</remarks>
        [Browsable(false)]
        public ICanvas CurrentCanvas
        {
            get { return _CurrentCanvas; }
            set
            {
                // Reassigning the same canvas does nothing, so handlers are never attached twice
                // by a repeated set.
                if (_CurrentCanvas != value)
                {
                    // The event args are built before the field changes so they carry both the old
                    // and the new canvas.
                    ObjectReplaceEventArgs<ICanvas> e = new ObjectReplaceEventArgs<ICanvas>(_CurrentCanvas, value);
                    this._CurrentCanvas = value;
                    this.OnCurrentCanvasReplaced(e);
                }
            }
        }
        public event EventHandler<ObjectReplaceEventArgs<ICanvas>> CurrentCanvasReplaced;
        /// <summary>
        /// Order matters here. The old canvas is detached first, then the new one is wired and
        /// linked, then listeners are told. Display size and property-editing notifications come
        /// last so they read the new canvas.
        /// </summary>
        protected virtual void OnCurrentCanvasReplaced(ObjectReplaceEventArgs<ICanvas> e)
        {
            if (e.OldObject != null)
            {
                this.RemoveCanvasEvent(e.OldObject);
            }
            if (e.NewObject != null)
            {
                // These nine handlers must match the nine removed in RemoveCanvasEvent. A handler
                // added here and not removed there keeps a replaced canvas calling into this view.
                e.NewObject.GraphicsAngleChanged += new EventHandler(Object_GraphicsAngleChanged);
                e.NewObject.LandscapeChanged += new EventHandler(Object_LandscapeChanged);
                e.NewObject.MarginsChanged += new EventHandler(Object_MarginsChanged);
                e.NewObject.PaperSizeChanged += new EventHandler(Canvas_PaperSizeChanged);
                e.NewObject.OperateStateChanged += new OperateEventHandler(Object_OperateStateChanged);
                e.NewObject.OriginLocationChanged += new EventHandler(Object_OriginLocationChanged);
                e.NewObject.PropertyEditingObjectsChanged += new EventHandler(Object_PropertyEditingObjectsChanged);
                e.NewObject.VisualUpdate += new EventHandler<RegionRefreshEventArgs>(Object_VisualUpdated);
                e.NewObject.ZoomScaleChanged += new EventHandler(Object_ZoomScaleChanged);

                // The canvas takes the view's unit now, and OnGraphicsUnitChanged pushes later
                // changes, so both keep drawing in the same unit.
                e.NewObject.GraphicsUnit = this.GraphicsUnit;

                //如果当前文档为单数据层文档，那么需要关联数据层
                IWorkLayer workLayer = e.NewObject as IWorkLayer;
                SingleDataLayerDocument document = this.Document as SingleDataLayerDocument;

                if (document != null && workLayer != null)
                {
                    // Only runs when the document is a SingleDataLayerDocument and the canvas is
                    // also an IWorkLayer. OnDocumentReplaced does the same link from the other
                    // side, so the order in which document and canvas are set does not matter.
                    document.DataLayer = workLayer.DataLayer;
                }
            }
            if (this.CurrentCanvasReplaced != null)
            {
                this.CurrentCanvasReplaced(this, e);
            }
            this.OnDisplaySizeChanged(EventArgs.Empty);
            this.OnPropertyEditingObjectsChanged(EventArgs.Empty);
        }
        /// <summary>
        /// Removing a newly built delegate works because C# delegates compare equal when their
        /// target and method match.
        /// </summary>
        private void RemoveCanvasEvent(ICanvas e)
        {
            e.GraphicsAngleChanged -= new EventHandler(Object_GraphicsAngleChanged);
            e.LandscapeChanged -= new EventHandler(Object_LandscapeChanged);
            e.PaperSizeChanged -= new EventHandler(Canvas_PaperSizeChanged);
            e.MarginsChanged -= new EventHandler(Object_MarginsChanged);
            e.OperateStateChanged -= new OperateEventHandler(Object_OperateStateChanged);
            e.OriginLocationChanged -= new EventHandler(Object_OriginLocationChanged);
            e.PropertyEditingObjectsChanged -= new EventHandler(Object_PropertyEditingObjectsChanged);
            e.VisualUpdate -= new EventHandler<RegionRefreshEventArgs>(Object_VisualUpdated);
            e.ZoomScaleChanged -= new EventHandler(Object_ZoomScaleChanged);
        }

        protected override void OnDocumentReplaced(ObjectReplaceEventArgs<Document> e)
        {
            // Base runs first so that this.Document already returns the new document when the
            // data-layer link is made.
            base.OnDocumentReplaced(e);

            //如果当前文档为单数据层文档，那么需要关联数据层
            IWorkLayer workLayer = this.CurrentCanvas as IWorkLayer;
            SingleDataLayerDocument document = this.Document as SingleDataLayerDocument;
            if (document != null && workLayer != null)
            {
                document.DataLayer = workLayer.DataLayer;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            // Each child control is watched so that the origin can be recalculated whenever one is
            // shown. The handler is removed again in OnControlRemoved.
            e.Control.VisibleChanged += new EventHandler(Control_VisibleChanged);
            base.OnControlAdded(e);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            e.Control.VisibleChanged -= new EventHandler(Control_VisibleChanged);
            base.OnControlRemoved(e);
        }

        private void Control_VisibleChanged(object sender, EventArgs e)
        {
            Control control = sender as Control;
            // Only a control becoming visible triggers the recalculation. Hiding a control leaves
            // OriginLocation as it is.
            if(control != null && control.Visible)
            {
                this.OriginLocation = this.CalculateOriginLocation();
            }
        }



        private void Canvas_PaperSizeChanged(object sender, EventArgs e)
        {
            // Keeps the print settings in step with the canvas's paper, then reports a display
            // size change because the page area may differ.
            this.PageSettings.PaperSize = CurrentCanvas.PaperSize;
            this.OnDisplaySizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The wrapper is adjusted to the view's transform before anything is drawn, so the
            // canvas and Draw share the same coordinates.
            DrawGraphics g = new DrawGraphics(e.Graphics, e.ClipRectangle, this);
            this.ReadjustGraphics(g);

            if (this.CurrentCanvas != null)
            {
                // Screen painting always shows page 1. Only PrintPage sets other page numbers.
                this.CurrentCanvas.CurrentPage = 1;
                // The state is saved and restored around the canvas paint, so any transform or
                // clip the canvas leaves behind does not affect this.Draw.
                DrawGraphicsState sate = g.Save();
                this.CurrentCanvas.HandPaint(new DrawEventArgs(g));
                g.Load(sate);
            }

            this.Draw(g);
            base.OnPaint(e);
        }

        #region IPrint 成员

        /// <summary>
        /// Print cursor. PreparePrint sets it to the start page, each PrintPage moves it on by one,
        /// and PostPrint resets both fields to 0.
        /// </summary>
        private int currentPage;

        private int endPage;

        public override void PreparePrint(PrintArgs e)
        {
            this.currentPage = e.StartPage;
            this.endPage = e.EndPage;

            if (this.CurrentCanvas != null)
            {
                // The canvas is prepared before base so that it is ready when the printing calls
                // start.
                this.CurrentCanvas.PreparePrint(e);
            }
            base.PreparePrint(e);
        }

        public override void PostPrint(PrintArgs e)
        {
            this.currentPage = 0;
            this.endPage = 0;
            if (this.CurrentCanvas != null)
            {
                this.CurrentCanvas.PostPrint(e);
            }
            base.PostPrint(e);
        }

        public override void PrintPage(PrintPageArgs e)
        {
            // Tells the print graphics which page is being printed before either the canvas or
            // base draws.
            e.DrawGraphics.CurPage = this.currentPage;

            if (this.CurrentCanvas != null)
            {
                this.CurrentCanvas.CurrentPage = this.currentPage;
                DrawGraphicsState sate = e.DrawGraphics.Save();
                // PageUnit is set after Save, so Load puts the printer's unit back once the canvas
                // is done.
                e.DrawGraphics.Graphics.PageUnit = GraphicsUnit;
                this.CurrentCanvas.PrintPage(e);
                e.DrawGraphics.Load(sate);
            }
            base.PrintPage(e);

            //视图装配的Canvas优先
            //视图自身决定是不是继续
            if (this.CurrentCanvas != null && e.DrawGraphics.CurPage <= this.CurrentCanvas.Pages - 1 && this.currentPage <= this.endPage - 1)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            // Moved on after HasMorePages is decided, so the next PrintPage call draws the next
            // page.
            this.currentPage++;
        }

        #endregion

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // The pattern used for every input event: input is passed on only when editing is
            // allowed and a canvas exists. A temporary Graphics is wrapped and adjusted to the
            // view transform, the canvas handles the event, and the cursor it chose is applied or
            // reset to Default. The Graphics is then disposed. Base always runs afterwards.
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                Graphics g = this.CreateGraphics();
                // The wrapper gets an empty clip rectangle because it is used for coordinate work,
                // not painting.
                Fennerel.Forms.Views.KeyEventArgs eva = new Fennerel.Forms.Views.KeyEventArgs(e.KeyData, new DrawGraphics(g, new RectangleF(), this), null);
                this.ReadjustGraphics(eva.DrawGraphics);
                this.CurrentCanvas.HandKeyDown(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                g.Dispose();
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                Graphics g = this.CreateGraphics();
                Fennerel.Forms.Views.KeyPressEventArgs eva = new Fennerel.Forms.Views.KeyPressEventArgs(e.KeyChar, new DrawGraphics(g, new RectangleF(), this), null);
                this.ReadjustGraphics(eva.DrawGraphics);
                this.CurrentCanvas.HandKeyPress(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                g.Dispose();
            }
            base.OnKeyPress(e);
        }

        protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                Graphics g = this.CreateGraphics();
                Fennerel.Forms.Views.KeyEventArgs eva = new Fennerel.Forms.Views.KeyEventArgs(e.KeyData, new DrawGraphics(g, new RectangleF(), this), null);
                this.ReadjustGraphics(eva.DrawGraphics);
                this.CurrentCanvas.HandKeyUp(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                g.Dispose();
            }
            base.OnKeyUp(e);
        }
        private Point pointMouseDown;
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                // Remembered so OnMouseMove can ignore a move reported at exactly the press
                // position.
                pointMouseDown = e.Location;
                Graphics g = this.CreateGraphics();
                Fennerel.Forms.Views.MouseEventArgs eva = new Fennerel.Forms.Views.MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, this.PrepareDocumentMouse(g), null);
                this.CurrentCanvas.HandMouseDown(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                g.Dispose();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                // A move whose position equals the last press point is not passed on to the
                // canvas, so pressing without moving sends no move event.
                if (this.pointMouseDown != e.Location)
                {
                    Graphics g = this.CreateGraphics();
                    Fennerel.Forms.Views.MouseEventArgs eva = new Fennerel.Forms.Views.MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, this.PrepareDocumentMouse(g), null);
                    this.CurrentCanvas.HandMouseMove(eva);
                    if (eva.Cursor != null)
                    {
                        this.Cursor = eva.Cursor;
                    }
                    else
                    {
                        this.Cursor = Cursors.Default;
                    }
                    g.Dispose();
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                Graphics g = this.CreateGraphics();
                Fennerel.Forms.Views.MouseEventArgs eva = new Fennerel.Forms.Views.MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, this.PrepareDocumentMouse(g), null);
                this.CurrentCanvas.HandMouseUp(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                g.Dispose();
            }
            base.OnMouseUp(e);
        }

        [Browsable(false)]
        public override object[] PropertyEditingObjects
        {
            get
            {
                // The property grid edits whatever the canvas offers. It returns null when no
                // canvas is set.
                if (this.CurrentCanvas != null)
                {
                    return this.CurrentCanvas.PropertyEditingObjects;
                }
                return null;
            }
        }

        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                Graphics g = this.CreateGraphics();
                Forms.Views.MouseEventArgs eva = new Forms.Views.MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, this.PrepareDocumentMouse(g), null);
                this.CurrentCanvas.HandMouseClick(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                g.Dispose();
            }
            base.OnMouseClick(e);
        }

        private DrawGraphics PrepareDocumentMouse(Graphics g)
        {
            // Shared by the mouse and drag handlers: wraps the Graphics and applies the view
            // transform so the canvas can map client points to its own coordinates.
            DrawGraphics graphics = new DrawGraphics(g, new RectangleF(), this);
            this.ReadjustGraphics(graphics);
            return graphics;
        }

        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                Graphics g = this.CreateGraphics();
                Fennerel.Forms.Views.MouseEventArgs eva = new Fennerel.Forms.Views.MouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, this.PrepareDocumentMouse(g), null);
                this.CurrentCanvas.HandMouseDoubleClick(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                g.Dispose();
            }
            base.OnMouseDoubleClick(e);
        }

        protected override void OnGraphicsUnitChanged(EventArgs e)
        {
            if (this.CurrentCanvas != null)
            {
                // Follows the initial copy made when the canvas was set, so later unit changes
                // reach the canvas too.
                this.CurrentCanvas.GraphicsUnit = this.GraphicsUnit;
            }
            base.OnGraphicsUnitChanged(e);
        }

        #region IOperatable 成员

        public override OperateInfo CheckOperateState(OperateInfo operate_info)
        {
            if (this.CurrentCanvas != null)
            {
                // When a canvas exists its answer replaces the base answer completely. SendCommand
                // and SendOperate, by contrast, call both canvas and base.
                return this.CurrentCanvas.CheckOperateState(operate_info);
            }
            return base.CheckOperateState(operate_info);
        }

        public override void SendCommand(OperateInfo e)
        {
            if (this.CurrentCanvas != null)
            {
                this.CurrentCanvas.SendCommand(e);
            }
            base.SendCommand(e);
        }

        public override void SendOperate(OperateInfo e)
        {
            if (this.CurrentCanvas != null)
            {
                this.CurrentCanvas.SendOperate(e);
            }
            base.SendOperate(e);
        }
        #endregion

        protected override void OnDragDrop(DragEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                // DragEventArgs carries screen coordinates, so they are converted to client
                // coordinates before the canvas sees them.
                Point clientPoint = this.PointToClient(new Point(e.X, e.Y));
                Graphics g = this.CreateGraphics();
                Fennerel.Forms.Views.DragMouseEventArgs eva = new Fennerel.Forms.Views.DragMouseEventArgs(e.Data, e.KeyState, clientPoint.X, clientPoint.Y, e.AllowedEffect, e.Effect,
                    this.PrepareDocumentMouse(g), null);
                this.CurrentCanvas.HandDragDrop(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                // The canvas decides the drop effect, and it is copied back so Windows Forms
                // reports it to the drag source.
                e.Effect = eva.Effect;
                g.Dispose();
            }
            base.OnDragDrop(e);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                Point clientPoint = this.PointToClient(new Point(e.X, e.Y));
                Graphics g = this.CreateGraphics();
                OperateInfo info = null;
                IDataObject obj2 = e.Data;
                if (obj2 != null)
                {
                    // Only drag-enter reads an OperateInfo from the dragged data and passes it on.
                    // Drop and over pass null.
                    info = (OperateInfo)obj2.GetData(typeof(OperateInfo));
                }
                Fennerel.Forms.Views.DragMouseEventArgs eva = new Fennerel.Forms.Views.DragMouseEventArgs(e.Data, e.KeyState, clientPoint.X, clientPoint.Y, e.AllowedEffect, e.Effect,
                    this.PrepareDocumentMouse(g), info);
                this.CurrentCanvas.HandDragEnter(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                e.Effect = eva.Effect;
                g.Dispose();
            }
            base.OnDragEnter(e);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                // No Graphics is needed here because a leave carries no position.
                this.CurrentCanvas.HandDragLeave(e);
            }
            base.OnDragLeave(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (this.CanEditFlag && this.CurrentCanvas != null)
            {
                Point clientPoint = this.PointToClient(new Point(e.X, e.Y));
                Graphics g = this.CreateGraphics();
                Fennerel.Forms.Views.DragMouseEventArgs eva = new Fennerel.Forms.Views.DragMouseEventArgs(e.Data, e.KeyState, clientPoint.X, clientPoint.Y, e.AllowedEffect, e.Effect,
                    this.PrepareDocumentMouse(g), null);
                this.CurrentCanvas.HandDragOver(eva);
                if (eva.Cursor != null)
                {
                    this.Cursor = eva.Cursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
                e.Effect = eva.Effect;
                g.Dispose();
            }
            base.OnDragOver(e);
        }

        #region IGraphicsReadjust 成员

        public override float CheckGraphicsAngle()
        {
            // Canvas rotation is added on top of the view's own angle. For example, 90 plus 30
            // gives 120.
            float result = base.CheckGraphicsAngle();
            if (this.CurrentCanvas != null)
            {
                result += this.CurrentCanvas.CheckGraphicsAngle();
            }
            return result;
        }

        public override PointF CheckOriginLocation()
        {
            PointF result = base.CheckOriginLocation();
            if (this.CurrentCanvas != null)
            {
                // The canvas origin is an offset from the view origin: (10,20) plus (5,5) gives
                // (15,25).
                result += new SizeF(this.CurrentCanvas.CheckOriginLocation());
            }
            return result;
        }

        public override SizeF CheckZoomScale()
        {
            SizeF size = base.CheckZoomScale();
            if (this.CurrentCanvas != null)
            {
                SizeF s2 = this.CurrentCanvas.CheckZoomScale();
                // Zooms multiply component by component: a view zoom of (2,2) and a canvas zoom of
                // (1.5,1) give (3,2).
                size = new SizeF(size.Width * s2.Width, size.Height * s2.Height);
            }
            return size;
        }
        #endregion
        /// <summary>
        /// 发现指定位置的容器
        /// </summary>
        /// <param name="point">指定位置</param>
        /// <returns>容器</returns>
        protected virtual ICanvas GetContainer(PointF point)
        {
            return null;
        }
        /// <summary>
        /// 发现指定区域的容器
        /// </summary>
        /// <param name="rect">区域</param>
        /// <returns>容器</returns>
        protected virtual IEnumerable<ICanvas> GetContainer(RectangleF rect)
        {
            yield return null;
        }
        /// <summary>
        /// 发现指定页码的容器
        /// </summary>
        /// <param name="page_number">页码</param>
        /// <returns>容器</returns>
        protected virtual ICanvas GetContainer(int page_number)
        {
            return null;
        }

        #region IPrintSetting 成员

        public override void InitialPrinter(PrinterSettings printer)
        {
            // Without a canvas the printer settings are left untouched.
            if (this.CurrentCanvas != null)
            {
                printer.MinimumPage = 1;
                // Each page bound is held to at least 1. For example, a canvas reporting 0 pages
                // still gives MaximumPage 1.
                printer.FromPage = System.Math.Max(this.CurrentCanvas.FromPage, 1);
                printer.MaximumPage = System.Math.Max(this.CurrentCanvas.Pages, 1);
                printer.ToPage = System.Math.Max(this.CurrentCanvas.ToPage, 1);
                // The canvas's printer name is taken only if it matches an installed printer
                // exactly. Otherwise the current printer stays.
                if (ExistPrinter(this.CurrentCanvas.PaperSize.PrinterName))
                {
                    printer.PrinterName = this.CurrentCanvas.PaperSize.PrinterName;
                }
                this.PageSettings.PaperSize = CurrentCanvas.PaperSize;
                this.PageSettings.Landscape = CurrentCanvas.Landscape;
                // PageSettings.Margins holds hundredths of an inch. Each canvas margin is divided
                // by 0.254 and truncated, so 10 becomes 39.
                this.PageSettings.Margins = new Margins(
                    (int)(CurrentCanvas.Margins.Left / 0.254),
                    (int)(CurrentCanvas.Margins.Right / 0.254),
                    (int)(CurrentCanvas.Margins.Top / 0.254),
                    (int)(CurrentCanvas.Margins.Bottom / 0.254));
            }
        }

        private bool ExistPrinter(string name)
        {
            // The lookup is an exact, case-sensitive string match against the names of the
            // installed printers.
            foreach (string str in PrinterSettings.InstalledPrinters)
            {
                if (name == str)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        private void Object_ZoomScaleChanged(object sender, EventArgs e)
        {
            this.OnZoomScaleChanged(e);
        }

        private void Object_VisualUpdated(object sender, RegionRefreshEventArgs e)
        {
            // Canvas updates can arrive after the control is gone. Invalidating a disposed control
            // is skipped.
            if (this.IsDisposed)
            {
                return;
            }
            // Invalid asks for a full repaint and wins over Redraw. If neither is set, nothing is
            // repainted.
            if (e.Invalid)
            {
                Invalidate();
            }
            else
            {
                if (e.Redraw)
                {
                    RectangleF rect = e.Rectangle;
                    Graphics g = this.CreateGraphics();
                    DrawGraphics dg = new DrawGraphics(g, new RectangleF());
                    // The view transform is applied before WorldToDevice reads g, so the rectangle
                    // is mapped the same way painting maps it.
                    this.ReadjustGraphics(dg);
                    GraphicsTransform.WorldToDevice(g, ref rect);
                    // The device rectangle is truncated, moved up and left by 1 and enlarged by 5,
                    // so rounding does not leave edges unpainted. For example, (10.7, 20.2, 30,
                    // 40) becomes (9, 19, 35, 45).
                    Invalidate(new Rectangle((int)rect.Left - 1, (int)rect.Top - 1, (int)rect.Width + 5, (int)rect.Height + 5));
                    g.Dispose();
                }
            }
        }

        private void Object_PropertyEditingObjectsChanged(object sender, EventArgs e)
        {
            this.OnPropertyEditingObjectsChanged(e);
        }

        private void Object_OriginLocationChanged(object sender, EventArgs e)
        {
            OnOriginLocationChanged(e);
        }

        private void Object_OperateStateChanged(object sender, OperateEventArgs e)
        {
            this.OnOperateStateChanged(e);
        }

        private void Object_MarginsChanged(object sender, EventArgs e)
        {
            // Same conversion as in InitialPrinter, rebuilt from the canvas whenever its margins
            // change.
            this.PageSettings.Margins = new Margins(
                 (int)(CurrentCanvas.Margins.Left / 0.254),
                 (int)(CurrentCanvas.Margins.Right / 0.254),
                 (int)(CurrentCanvas.Margins.Top / 0.254),
                 (int)(CurrentCanvas.Margins.Bottom / 0.254));
            this.OnDisplaySizeChanged(e);
        }

        private void Object_LandscapeChanged(object sender, EventArgs e)
        {
            this.PageSettings.Landscape = CurrentCanvas.Landscape;
            this.OnDisplaySizeChanged(e);
        }

        private void Object_GraphicsAngleChanged(object sender, EventArgs e)
        {
            this.OnGraphicsAngleChanged(e);
        }


        [Browsable(false)]
        public override SizeF DisplaySize
        {
            get
            {
                // Starting from an empty rectangle at (0,0) keeps the origin in the union, so the
                // size runs from (0,0) to the far right and bottom edges. For example, one region
                // (10,20,100,50) gives 110 by 70, and an empty list gives 0 by 0.
                RectangleF rect = new RectangleF();
                foreach (ICanvas item in this.Canvases)
                {
                    rect = RectangleF.Union(rect, item.Region);
                }
                return new SizeF(rect.X + rect.Width, rect.Y + rect.Height);
            }
        }


        #region IView 成员
        protected override bool ProcessTabKey(bool forward)
        {
            // Tab is turned into a key-down for the canvas, and returning true keeps focus from
            // moving to the next control.
            this.OnKeyDown(new System.Windows.Forms.KeyEventArgs(Keys.Tab));
            return true;
        }
        #endregion

        private Collection<ICanvas> _Canvases = new Collection<ICanvas>();
        protected Collection<ICanvas> CanvaseCollection
        {
            get { return _Canvases; }
        }
        public ReadOnlyCollection<ICanvas> Canvases
        {
            // A new read-only wrapper over the live list is made on each call. Changes to the list
            // show through it, but it cannot be changed.
            get { return new ReadOnlyCollection<ICanvas>(this._Canvases); }
        }
        public void AddCanvas(ICanvas canvas)
        {
            // Derived views may add through CanvaseCollection directly, but only these methods
            // raise AddedCanvas and RemvedCanvas.
            CanvaseCollection.Add(canvas);
            this.OnAddedCanvas(new AddObjectEventArgs<ICanvas>(canvas));
        }

        public void RemoveCanvas(ICanvas canvas)
        {
            // The event is raised whether or not the canvas was found in the list.
            CanvaseCollection.Remove(canvas);
            this.OnRemovedCanvas(new AddObjectEventArgs<ICanvas>(canvas));
        }

        public void InsertCanvas(int index, ICanvas c)
        {
            CanvaseCollection.Insert(index, c);
            this.OnAddedCanvas(new AddObjectEventArgs<ICanvas>(c));
        }

        public event EventHandler<AddObjectEventArgs<ICanvas>> AddedCanvas;
        public event EventHandler<AddObjectEventArgs<ICanvas>> RemvedCanvas;
        protected virtual void OnAddedCanvas(AddObjectEventArgs<ICanvas> e)
        {
            if (AddedCanvas != null)
            {
                AddedCanvas(this, e);
            }
        }
        protected virtual void OnRemovedCanvas(AddObjectEventArgs<ICanvas> e)
        {
            if (RemvedCanvas != null)
            {
                RemvedCanvas(this, e);
            }
        }

        public virtual void NewDocumentByTemplate(string file)
        {
            // With no document nothing is loaded. Any failure during the load is rethrown as a
            // DocumentException of type ExportException, with the original exception kept as the
            // inner one.
            try
            {
                if (Document != null)
                {
                    Document.Load(file);
                }
            }
            catch (Exception exce)
            {
                DocumentException docException = new DocumentException(exce.Message, exce);
                docException.ExceptionType = DocumentExceptionType.ExportException;
                throw docException;
            }
        }
        public virtual void SaveDocumentAsTemplate(string file_name)
        {
            try
            {
                if (Document != null)
                {
                    Document.Store(file_name);
                }
            }
            catch (Exception exce)
            {
                // Save failures are tagged as SaveException so callers can tell them apart from
                // load failures.
                DocumentException docException = new DocumentException(exce.Message, exce);
                docException.ExceptionType = DocumentExceptionType.SaveException;
                throw docException;
            }
        }

        public void ZoomToFitScale()
        {
            // DisplaySize is in world units, so it is converted to device pixels with the view's
            // unit before being compared with DrawingArea.
            SizeF size = this.DisplaySize;
            Graphics g = CreateGraphics();
            g.PageUnit = this.GraphicsUnit;
            // The display size is turned into device pixels so it can be compared with the drawing
            // area in pixels.
            GraphicsTransform.WorldToDevice(g, ref size);
            g.Dispose();
            // The smaller of the two ratios is used so the whole content fits in both directions,
            // and the same scale is used for width and height. For example, an 800 by 600 area
            // with no padding and content 400 by 200 pixels gives min(2, 3) = 2.
            float scale = System.Math.Min((DrawingArea.Width - Padding.Left - Padding.Right) / size.Width, (DrawingArea.Height - Padding.Top - Padding.Bottom) / size.Height);
            ZoomScale = new SizeF(scale, scale);
        }

        protected override void Dispose(bool disposing)
        {
            // Canvases are only closed on an explicit dispose. A finalizer call skips
            // CloseDocument.
            base.Dispose(disposing);
            if (disposing)
            {
                CloseDocument();
            }
        }

        public override void CloseDocument()
        {
            base.CloseDocument();
            // Every canvas in the list is disposed. The current canvas is then detached from this
            // view's handlers but stays assigned.
            foreach (ICanvas item in this.CanvaseCollection)
            {
                item.Dispose();
            }
            if (this.CurrentCanvas != null)
            {
                this.RemoveCanvasEvent(this.CurrentCanvas);
            }
        }

    }

}
