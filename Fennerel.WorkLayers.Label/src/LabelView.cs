/*
 * Hosts a label work layer as the current canvas of a VisualView and keeps the horizontal and
 * vertical rulers in step with it. Zoom, scroll and origin changes reset each ruler's scaling
 * factor and zero point, and element changes on the canvas send the bounding box of the relevant
 * elements to both rulers. A separate zoom is kept for the General and Page view modes and
 * restored when the canvas switches mode, while PageSet fits the page and hides the ruler. Event
 * handlers move from the old canvas or document to the new one whenever either is replaced.
 * SaveDocument renders the canvas to a bitmap or metafile chosen by file extension. Most overrides
 * catch any exception and show its message in a message box instead of letting it propagate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Fennerel.Documents;
using Fennerel.Data;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Measurement;
using Fennerel.VectorGraphics;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.WorkLayers.Label.Properties;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;
using KeyPressEventArgs = System.Windows.Forms.KeyPressEventArgs;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace Fennerel.WorkLayers.Label
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class LabelView : VisualView
    {
        /// <summary>
        /// Dispose releases this container only when it is non-null.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Backing field for ShowScale. It starts true, is set false on entering PageSet mode and
        /// set true again for General and Page.
        /// </summary>
        private bool _ShowScale = true;

        /// <summary>
        /// Zoom remembered for General view mode, starting at 2x on both axes. OnZoomScaleChanged
        /// writes it while the canvas is in General mode, and Object_ViewModeChanged restores it on
        /// return to General.
        /// </summary>
        private SizeF zoomRatioLabel = new SizeF(2.0f, 2.0f);
        /// <summary>
        /// Zoom remembered for Page view mode, starting at 1x. For example, zooming to 3x in
        /// General and then switching to Page gives 1x; switching back to General gives 3x again.
        /// </summary>
        private SizeF zoomRatioPage = new SizeF(1.0f, 1.0f);

        /// <summary>
        /// InitializeComponent enables drop, sets the background colour, applies the resources
        /// including the stored OriginLocation, and hooks MouseEnter.
        /// </summary>
        public LabelView()
        {
            InitializeComponent();
        }

        [Browsable(false)]
        public SingleDataLayerDocument DrawDocument
        {
            // The as-cast yields null when the current document is of any other type. The setter
            // stores any SingleDataLayerDocument through the base Document property.
            get { return this.Document as SingleDataLayerDocument; }
            set { this.Document = value; }
        }

        /// <summary>
        /// Hides the base CurrentCanvas with a VisualContainer-typed property. The getter yields
        /// null when the canvas is of another type, so callers here null-check it or cast it again
        /// to LabelWorkLayer.
        /// </summary>
        public VisualContainer CurrentCanvas
        {
            get { return base.CurrentCanvas as VisualContainer; }
            set { base.CurrentCanvas = value; }
        }

        /// <summary>
        /// Only stores the flag. Nothing in this class reads it beyond the getter.
        /// </summary>
        public bool ShowScale
        {
            get { return _ShowScale; }
            set
            {
                if (_ShowScale != value)
                {
                    _ShowScale = value;
                }
            }
        }

        /// <summary>
        /// When a print finishes, the operation's Code is replaced with the open file's name before
        /// base raises the event, so listeners see which file was printed. With no open file the
        /// Code is left unchanged.
        /// </summary>
        protected override void OnOperateStateChanged(OperateEventArgs e)
        {
            try
            {
                if (e.OperateInfo.Command == "DataPrintCompleted" && this.File != null)
                    e.OperateInfo.Code = this.File.Name;
                base.OnOperateStateChanged(e);
            }
            catch (Exception ex)
            {
                // The exception is shown to the user and then dropped. The same catch is repeated
                // in almost every override below, so a failure in the base handling never reaches
                // the caller.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes the origin and moves both rulers' zero marks to it before base raises the
        /// change. Either ruler may be absent, so each is checked separately.
        /// </summary>
        protected override void OnOriginLocationChanged(EventArgs e)
        {
            try
            {
                PointF newOriginLocation = CheckOriginLocation();
                if (this.HorizontalScale != null)
                    this.HorizontalScale.ZeroDial = newOriginLocation.X;
                if (this.VerticalScale != null)
                    this.VerticalScale.ZeroDial = newOriginLocation.Y;
                base.OnOriginLocationChanged(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Handles a zoom change in three steps: close the input box, let base apply the zoom, then
        /// update the rulers and store the zoom for the current view mode.
        /// </summary>
        protected override void OnZoomScaleChanged(EventArgs e)
        {
            try
            {
                // Any input box open on a label canvas is closed before the new zoom is processed.
                LabelWorkLayer canvas = this.CurrentCanvas as LabelWorkLayer;
                if (canvas != null)
                    canvas.CloseInputBox();
                // Base runs first, so CheckZoomScale and CheckOriginLocation below are read only
                // after base has handled the change.
                base.OnZoomScaleChanged(e);

                SizeF newZoomScale = CheckZoomScale();
                if (this.HorizontalScale != null)
                    this.HorizontalScale.ScalingFactor = newZoomScale.Width;
                if (this.VerticalScale != null)
                    this.VerticalScale.ScalingFactor = newZoomScale.Height;

                // The zero point is recomputed after the scaling factor, because both are
                // refreshed on every zoom change and not only the scale.
                PointF newOriginLocation = CheckOriginLocation();
                if (this.HorizontalScale != null)
                    this.HorizontalScale.ZeroDial = newOriginLocation.X;
                if (this.VerticalScale != null)
                    this.VerticalScale.ZeroDial = newOriginLocation.Y;

                // Only General and Page store the zoom. A PageSet fit, or any other mode, leaves
                // both remembered ratios untouched.
                LabelWorkLayer lc = this.CurrentCanvas as LabelWorkLayer;
                if (lc != null)
                {
                    switch (lc.ViewMode)
                    {
                        case ViewMode.General:
                            zoomRatioLabel = this.ZoomScale;
                            break;
                        case ViewMode.Page:
                            zoomRatioPage = this.ZoomScale;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Creates a fresh label work layer, registers it with base, makes it current, sizes the
        /// workground to the display size and returns a new document marked for change recording.
        /// Returns null after showing the message if any step throws.
        /// </summary>
        public override Document NewDocument()
        {
            try
            {
                LabelWorkLayer workLayer = new LabelWorkLayer();
                base.AddCanvas(workLayer);
                // Assigning CurrentCanvas goes through the base setter, the path whose replacement
                // OnCurrentCanvasReplaced handles.
                CurrentCanvas = workLayer;
                SingleDataLayerDocument doc = new SingleDataLayerDocument();
                this.SetWorkgroundSize(this.DisplaySize);
                doc.RecordChanged = true;
                return doc;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Moves the five canvas handlers from the outgoing label canvas to the incoming one, then
        /// lets base finish. Removing with a new delegate works because delegates compare equal by
        /// target and method. When old and new are the same canvas, the removal followed by the add
        /// leaves one subscription.
        /// </summary>
        protected override void OnCurrentCanvasReplaced(ObjectReplaceEventArgs<ICanvas> e)
        {
            try
            {
                LabelWorkLayer oldCanvas = e.OldObject as LabelWorkLayer;
                if (oldCanvas != null)
                {
                    oldCanvas.ViewModeChanged -= new EventHandler(Object_ViewModeChanged);
                    oldCanvas.ElementChanged -= new EventHandler<RegionRefreshEventArgs>(Canvas_ElementChanged);
                    oldCanvas.WidthChanged -= new EventHandler(Canvas_WidthChanged);
                    oldCanvas.HeightChanged -= new EventHandler(Canvas_HeightChanged);
                    oldCanvas.SizeChanged -= new EventHandler(Canvas_SizeChanged);
                }
                LabelWorkLayer newCanvas = e.NewObject as LabelWorkLayer;
                if (newCanvas != null)
                {
                    newCanvas.ViewModeChanged += new EventHandler(Object_ViewModeChanged);
                    newCanvas.ElementChanged += new EventHandler<RegionRefreshEventArgs>(Canvas_ElementChanged);
                    newCanvas.WidthChanged += new EventHandler(Canvas_WidthChanged);
                    newCanvas.HeightChanged += new EventHandler(Canvas_HeightChanged);
                    newCanvas.SizeChanged += new EventHandler(Canvas_SizeChanged);
                }

                base.OnCurrentCanvasReplaced(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Only in PageSet mode does a canvas size change refit the zoom, refresh the property
        /// editor and hide the ruler. In the other modes the event is ignored.
        /// </summary>
        private void Canvas_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                VisualContainer drawingExamplePanel;
                drawingExamplePanel = this.CurrentCanvas as VisualContainer;
                LabelWorkLayer format = drawingExamplePanel as LabelWorkLayer;
                if (format != null && format.ViewMode == ViewMode.PageSet)
                {
                    this.ZoomToFitScale();
                    base.OnPropertyEditingObjectsChanged(EventArgs.Empty);
                    this.ShowScale = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A height change on the canvas is reported as a display size change of the view.
        /// </summary>
        private void Canvas_HeightChanged(object sender, EventArgs e)
        {
            try
            {
                base.OnDisplaySizeChanged(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Raises the same display size change as Canvas_HeightChanged, for width changes.
        /// </summary>
        private void Canvas_WidthChanged(object sender, EventArgs e)
        {
            try
            {
                base.OnDisplaySizeChanged(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Finds which elements the rulers should mark, then sends their bounding box to both
        /// rulers as three points: top-left, centre and bottom-right. When no element qualifies,
        /// points stays null and is still assigned, so the rulers receive null.
        /// </summary>
        private void Canvas_ElementChanged(object sender, RegionRefreshEventArgs e)
        {
            try
            {
                PointF[] points = null;
                if (this.CurrentCanvas == null)
                    return;
                System.Collections.ObjectModel.ReadOnlyCollection<ActiveElement> elements = null;
                // Zero unless the chosen elements sit inside a DetailContainer. In that case the
                // container's Location is added to each element's Location below, so the box is
                // measured in canvas terms.
                LengthPoint offset_value = new LengthPoint();
                // Priority order: elements being dragged on the canvas, then elements being
                // dragged inside the current detail container, then the selection, then the focal
                // element.
                if (this.CurrentCanvas.DragElements != null && this.CurrentCanvas.DragElements.Count >= 1)
                    elements = this.CurrentCanvas.DragElements;
                else if (this.CurrentCanvas.CurcentDetailContainer != null && this.CurrentCanvas.CurcentDetailContainer.DragElements != null && this.CurrentCanvas.CurcentDetailContainer.DragElements.Count >= 1)
                {
                    elements = this.CurrentCanvas.CurcentDetailContainer.DragElements;
                    offset_value = this.CurrentCanvas.CurcentDetailContainer.Location;
                }
                else if (this.CurrentCanvas.SelectedElements.Count >= 1)
                {
                    // With exactly one selected DetailContainer, its own inner selection is used,
                    // offset by its location. If it has no inner selection the container itself is
                    // used. Any other selection uses every selected element that is not a
                    // DetailContainer.
                    DetailContainer container = this.CurrentCanvas.SelectedElement as DetailContainer;
                    if (this.CurrentCanvas.SelectedElements.Count == 1 && container != null && container.SelectedElements.Count >= 1)
                    {
                        elements = container.SelectedElements;
                        offset_value = container.Location;
                    }
                    else if (this.CurrentCanvas.SelectedElements.Count == 1 && container != null && container.SelectedElements.Count <= 0)
                        elements = new System.Collections.ObjectModel.ReadOnlyCollection<ActiveElement>(new ActiveElement[] { container });
                    else
                    {
                        // If every selected element is a DetailContainer this list stays empty, so
                        // points remains null.
                        System.Collections.Generic.List<ActiveElement> el = new System.Collections.Generic.List<ActiveElement>();
                        foreach (ActiveElement ae in this.CurrentCanvas.SelectedElements)
                        {
                            if (!(ae is DetailContainer))
                                el.Add(ae);
                        }
                        elements = new System.Collections.ObjectModel.ReadOnlyCollection<ActiveElement>(el);
                    }
                }
                else if (this.CurrentCanvas.FocalElement != null)
                {
                    // A focal DetailContainer contributes its inner selection, or else its focal
                    // child, both offset by its location. Any other focal element, or a container
                    // with neither, is used itself with no offset.
                    DetailContainer container = this.CurrentCanvas.FocalElement as DetailContainer;
                    if (container != null && container.SelectedElements.Count >= 1)
                    {
                        elements = container.SelectedElements;
                        offset_value = container.Location;
                    }
                    else if (container != null && container.FocalElement != null)
                    {
                        elements = new System.Collections.ObjectModel.ReadOnlyCollection<ActiveElement>(new ActiveElement[] { container.FocalElement });
                        offset_value = container.Location;
                    }
                    else
                        elements = new System.Collections.ObjectModel.ReadOnlyCollection<ActiveElement>(new ActiveElement[] { this.CurrentCanvas.FocalElement });
                }
                // Grows the box one element at a time. Example: A at (10,20) size (30,40) gives
                // (10,20)-(40,60). B at (5,50) size (10,10) lowers the left edge to 5, and its
                // bottom of 60 does not exceed 60, so the box is (5,20)-(40,60) and the centre is
                // (22.5,40).
                if (elements != null && elements.Count >= 1)
                {
                    foreach (ActiveElement element in elements)
                    {
                        if (points == null)
                        {
                            // Index 1 is left empty here because the centre is recomputed from the
                            // corners after every element.
                            points = new PointF[3];
                            points[0] = new PointF((float)(element.Location.X + offset_value.X), (float)(element.Location.Y + offset_value.Y));
                            points[2] = new PointF((float)(element.Location.X + offset_value.X + element.Size.Width), (float)(element.Location.Y + offset_value.Y + element.Size.Height));
                        }
                        else
                        {
                            if (points[0].X > element.Location.X + offset_value.X)
                                points[0].X = (float)(element.Location.X + offset_value.X);
                            if (points[0].Y > element.Location.Y + offset_value.Y)
                                points[0].Y = (float)(element.Location.Y + offset_value.Y);
                            if (points[2].X < element.Location.X + offset_value.X + element.Size.Width)
                                points[2].X = (float)(element.Location.X + offset_value.X + element.Size.Width);
                            if (points[2].Y < element.Location.Y + offset_value.Y + element.Size.Height)
                                points[2].Y = (float)(element.Location.Y + offset_value.Y + element.Size.Height);
                        }
                        points[1] = new PointF((points[0].X + points[2].X) * 0.5f, (points[0].Y + points[2].Y) * 0.5f);
                    }
                }

                // ReversibleLine is turned off on each ruler before the new dial points are handed
                // over.
                if (this.HorizontalScale != null)
                {
                    this.HorizontalScale.ReversibleLine = false;
                    this.HorizontalScale.ShowDialPoints = points;
                }
                if (this.VerticalScale != null)
                {
                    this.VerticalScale.ReversibleLine = false;
                    this.VerticalScale.ShowDialPoints = points;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reacts to the canvas switching view mode. It restores or fits the zoom, sets the ruler
        /// flag, refreshes sizing and then raises an OperateStateChanged with command "ViewMode"
        /// and the mode's name. Modes other than the three listed do nothing and raise nothing.
        /// </summary>
        private void Object_ViewModeChanged(object sender, EventArgs e)
        {
            try
            {
                LabelWorkLayer labelDraw = CurrentCanvas as LabelWorkLayer;
                if (labelDraw != null)
                {
                    OperateInfo info = null;
                    switch (labelDraw.ViewMode)
                    {
                        case ViewMode.General:
                            info = new OperateInfo("ViewMode", "General", OperateType.View);
                            // Restoring the General zoom comes before the display size change and
                            // the origin recompute, so the zero marks are computed for the
                            // restored zoom. If setting ZoomScale raises OnZoomScaleChanged, the
                            // canvas is already in General, so the value is written back into
                            // zoomRatioLabel.
                            base.ZoomScale = this.zoomRatioLabel;
                            this.ShowScale = true;
                            this.OnDisplaySizeChanged(e);
                            PointF originLocation = CheckOriginLocation();
                            HorizontalScale.ZeroDial = originLocation.X;
                            VerticalScale.ZeroDial = originLocation.Y;
                            this.OnOperateStateChanged(new OperateEventArgs(info));
                            break;
                        case ViewMode.Page:
                            info = new OperateInfo("ViewMode", "Page", OperateType.View);
                            // Restores the Page zoom, then resizes the workground to the current
                            // display size.
                            base.ZoomScale = this.zoomRatioPage;
                            this.ShowScale = true;
                            this.SetWorkgroundSize(this.DisplaySize);
                            this.OnOperateStateChanged(new OperateEventArgs(info));
                            break;
                        case ViewMode.PageSet:
                            info = new OperateInfo("ViewMode", "PageSet", OperateType.View);
                            // PageSet always fits the page instead of using a remembered zoom, and
                            // hides the ruler.
                            this.ZoomToFitScale();
                            base.OnPropertyEditingObjectsChanged(EventArgs.Empty);
                            this.ShowScale = false;
                            this.OnOperateStateChanged(new OperateEventArgs(info));
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Base scrolls first. The origin is then re-read, so the rulers' zero marks follow the
        /// scrolled position.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs se)
        {
            try
            {
                base.OnScroll(se);
                PointF newOriginLocation = CheckOriginLocation();
                if (this.HorizontalScale != null)
                    this.HorizontalScale.ZeroDial = newOriginLocation.X;
                if (this.VerticalScale != null)
                    this.VerticalScale.ZeroDial = newOriginLocation.Y;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Base handles the replacement first. Then the three document handlers move from the old
        /// SingleDataLayerDocument to the new one; documents of any other type are skipped.
        /// </summary>
        protected override void OnDocumentReplaced(ObjectReplaceEventArgs<Document> e)
        {
            try
            {
                base.OnDocumentReplaced(e);

                SingleDataLayerDocument doc = e.OldObject as SingleDataLayerDocument;
                if (doc != null)
                {
                    doc.DataLayerReplaced -= new EventHandler<ObjectReplaceEventArgs<IDataLayer>>(doc_DataLayerReplaced);
                    doc.VersionLoaded -= new CancelEventHandler(doc_VersionLoaded);
                    doc.SoftNameLoaded -= new CancelEventHandler(doc_SoftNameLoaded);
                }
                doc = e.NewObject as SingleDataLayerDocument;
                if (doc != null)
                {
                    doc.DataLayerReplaced += new EventHandler<ObjectReplaceEventArgs<IDataLayer>>(doc_DataLayerReplaced);
                    doc.VersionLoaded += new CancelEventHandler(doc_VersionLoaded);
                    doc.SoftNameLoaded += new CancelEventHandler(doc_SoftNameLoaded);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Leaves e.Cancel unchanged, so loading always continues past this step.
        /// </summary>
        private void doc_SoftNameLoaded(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Asks the user before loading a document whose version looks newer than this assembly.
        /// For example, with assembly 2.3 a 2.4 document triggers the prompt, while a 1.5 document
        /// fails the major test and loads silently. Answering No cancels the load; any other answer
        /// lets it continue.
        /// </summary>
        private void doc_VersionLoaded(object sender, CancelEventArgs e)
        {
            try
            {
                Version appver = Assembly.GetExecutingAssembly().GetName().Version;
                if (base.Document.Version.Major >= appver.Major && base.Document.Version.Minor > appver.Minor)
                {
                    if (MessageBox.Show(Resources.LabelView_LoadVersion, Resources.LabelView_LoaddDocument, MessageBoxButtons.YesNo) == DialogResult.No)
                        e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Hands the document's new data layer to the label canvas and rebuilds the canvas from it.
        /// A null new layer, or a current canvas that is not a LabelWorkLayer, leaves the canvas
        /// untouched.
        /// </summary>
        void doc_DataLayerReplaced(object sender, ObjectReplaceEventArgs<IDataLayer> e)
        {
            try
            {
                LabelWorkLayer label = this.CurrentCanvas as LabelWorkLayer;
                if (e.NewObject != null && label != null)
                {
                    // The as-cast gives null when the new layer is not a LableDataLayer, and that
                    // null is still assigned before ConstructWorkLayer runs.
                    label.DataLayer = e.NewObject as LableDataLayer;
                    label.ConstructWorkLayer();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Renders the current label canvas for export and picks the output by lowercased
        /// extension. Raster formats save the bitmap, .wmf and .emf redraw the canvas into a
        /// metafile, and any other extension goes to base.SaveDocument. Without a label canvas
        /// nothing is saved.
        /// </summary>
        public override void SaveDocument(string file_name)
        {
            try
            {
                LabelWorkLayer drawingExamplePanel = this.CurrentCanvas as LabelWorkLayer;
                if (drawingExamplePanel == null)
                    return;
                // The canvas Region is exported normally. PageSet exports the whole work layer
                // starting at (0,0).
                RectangleF rect = drawingExamplePanel.Region;
                if (drawingExamplePanel.ViewMode == ViewMode.PageSet)
                    rect = new RectangleF(0, 0, drawingExamplePanel.Width, drawingExamplePanel.Height);
                // The bitmap size is the region scaled by 3.8 and truncated to int; a 100 by 50
                // region gives a 380 by 190 bitmap.
                Bitmap bitmap = new Bitmap((int)(rect.Width * 3.8f), (int)(rect.Height * 3.8f));
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // The view's GraphicsUnit applies to the rectangle coordinates, both here and
                    // in the metafile graphics below.
                    g.PageUnit = this.GraphicsUnit;
                    DrawGraphics dg = new DrawGraphics(g, rect);
                    dg.DrawTarget = DrawTarget.Image;
                    // This render fills the bitmap used by the raster cases. The metafile cases
                    // draw again into their own graphics and use only this graphics' HDC as
                    // reference.
                    drawingExamplePanel.Display(dg);
                    if (drawingExamplePanel != null)
                    {
                        FileInfo fileinfo = new FileInfo(file_name);
                        // Lowercasing makes ".PNG" match ".png". Only the exact extensions listed
                        // are handled here, so ".jpeg" or ".tif" go to base.SaveDocument.
                        string extName = fileinfo.Extension.ToLower();
                        switch (extName)
                        {
                            case ".wmf":
                                // The using blocks dispose the metafile graphics and the metafile
                                // before ReleaseHdc returns the HDC taken for it.
                                using (Metafile metafile = new Metafile(file_name, g.GetHdc()))
                                using (Graphics tempG = Graphics.FromImage(metafile))
                                {
                                    tempG.PageUnit = this.GraphicsUnit;
                                    DrawGraphics tempDG = new DrawGraphics(tempG, rect);
                                    tempDG.DrawTarget = DrawTarget.Image;
                                    drawingExamplePanel.Display(tempDG);
                                }
                                g.ReleaseHdc();
                                break;
                            case ".emf":
                                // Same as .wmf, but the metafile frame is set to rect, measured in
                                // millimetres.
                                using (Metafile metafile = new Metafile(file_name, g.GetHdc(), rect, MetafileFrameUnit.Millimeter))
                                using (Graphics tempG = Graphics.FromImage(metafile))
                                {
                                    tempG.PageUnit = this.GraphicsUnit;
                                    DrawGraphics tempDG = new DrawGraphics(tempG, rect);
                                    tempDG.DrawTarget = DrawTarget.Image;
                                    drawingExamplePanel.Display(tempDG);
                                }
                                g.ReleaseHdc();
                                break;
                            case ".gif":
                                bitmap.Save(file_name, ImageFormat.Gif);
                                break;
                            case ".ico":
                                bitmap.Save(file_name, ImageFormat.Icon);
                                break;
                            case ".bmp":
                                bitmap.Save(file_name, ImageFormat.Bmp);
                                break;
                            case ".png":
                                bitmap.Save(file_name, ImageFormat.Png);
                                break;
                            case ".tiff":
                                bitmap.Save(file_name, ImageFormat.Tiff);
                                break;
                            case ".jpg":
                                bitmap.Save(file_name, ImageFormat.Jpeg);
                                break;
                            default:
                                // Any extension not listed is saved by base as a document.
                                base.SaveDocument(file_name);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Hooked to MouseEnter in InitializeComponent; it does nothing.
        /// </summary>
        private void LableView_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles only "ZoomToFit" itself. Every other command goes to base.
        /// </summary>
        public override void SendCommand(OperateInfo e)
        {
            try
            {
                switch (e.Command)
                {
                    case "ZoomToFit":
                        this.ZoomToFitScale();
                        break;
                    default:
                        base.SendCommand(e);
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This and the drag, key, mouse, paint and print overrides below forward to base unchanged
        /// and only add the message-box catch.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            try
            {
                base.OnDragDrop(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            try
            {
                base.OnDragEnter(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnDragLeave(EventArgs e)
        {
            try
            {
                base.OnDragLeave(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            try
            {
                base.OnDragOver(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            try
            {
                base.OnKeyDown(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            try
            {
                base.OnKeyPress(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            try
            {
                base.OnKeyUp(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            try
            {
                base.OnMouseClick(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDoubleClick(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                base.OnMouseDown(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                base.OnMouseMove(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                base.OnMouseUp(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Any exception thrown while painting is shown in a message box, and the paint call then
        /// returns normally.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public override void PrintPage(PrintPageArgs e)
        {
            try
            {
                base.PrintPage(e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The file's folder is added to the default data directories, once only, before base opens
        /// the document, so it is already in the list while loading runs. There is no catch here,
        /// so exceptions reach the caller.
        /// </summary>
        public override void OpenDocument(string file_name)
        {
            FileInfo info = new FileInfo(file_name);
            if (!DataSourceContainer.DefaultDataDirectories.Contains(info.DirectoryName))
                DataSourceContainer.DefaultDataDirectories.Add(info.DirectoryName);
            base.OpenDocument(file_name);
        }

        /// <summary>
        /// Registers the template's folder the same way as OpenDocument before base creates the
        /// document from the template.
        /// </summary>
        public override void NewDocumentByTemplate(string file_name)
        {
            FileInfo info = new FileInfo(file_name);
            if (!DataSourceContainer.DefaultDataDirectories.Contains(info.DirectoryName))
                DataSourceContainer.DefaultDataDirectories.Add(info.DirectoryName);
            base.NewDocumentByTemplate(file_name);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit dispose and when it exists.
            // Base disposal always follows.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelView));
            this.SuspendLayout();
            // 
            // this
            // 
            this.AllowDrop = true;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            resources.ApplyResources(this, "$this");
            this.OriginLocation = ((System.Drawing.PointF)(resources.GetObject("$this.OriginLocation")));
            this.MouseEnter += new System.EventHandler(this.LableView_MouseEnter);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
