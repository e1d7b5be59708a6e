using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Reflection;
using System.Data;
using Fennerel.Math;
using Fennerel.VectorGraphics;
using Fennerel.Measurement;
using Fennerel.Data;
using Fennerel.Undo;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.Forms.Views;
using Fennerel.Forms.Drawing;
using DataLayer = Fennerel.DataLayers.Lable.DetailDataLayer;
using IDataLayer = Fennerel.DataLayers.IDataLayer;
using MouseEventArgs = Fennerel.Forms.Views.MouseEventArgs;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 明细的工作层
    /// </summary>
    [Serializable]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class DetailWorkLayer : Visual.Elements.DetailContainer, IWorkLayer<DataLayer>
    {
        // Shared like offsetSize, so the band a drag enters reads the index its source band set.
        static int curDragElementIndex;
        /// <summary>
        /// Armed only by a Ctrl or Shift left press in OnMouseDown, and cleared by the next
        /// OnMouseMove or by OnMouseUp. Unlike the static drag fields, it is per instance, because
        /// it only links a press on this band to the next move on the same band.
        /// </summary>
        bool preDoDragDropFlag;
        /// <summary>
        /// 记录当前拖曳元素与指针的偏移值
        /// </summary>
        static LengthSize offsetSize;
        /// <summary>
        /// Backing field for DataLayer. Assign it only through the property, so the DataSerializing
        /// handler and the OnDataLayerReplaced subscriptions move with it.
        /// </summary>
        private DataLayer _DataLayer;
        /// <summary>
        /// Offset added to every element placed by Paste. Cut and Copy set it to (offset, offset),
        /// and each Paste grows it and wraps it at 50, as traced in Paste.
        /// </summary>
        private LengthSize pasteSize;
        /// <summary>
        /// Copies of the current record still to print during NormalDisplay. A value of 0 means the
        /// count has not been read for this record yet; it is parsed as a double from the
        /// container's print binding, and it is reset to 0 by PreparePrintDataRecord.
        /// </summary>
        private double printTimes;

        /// <summary>
        /// Interval is 5 minutes, in milliseconds (5 × 60 × 1000 = 300000).
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer(5 * 60 * 1000);
        /// <summary>
        /// Step, in layout units, for the paste cascade.
        /// </summary>
        double offset = 2;
        /// <summary>
        /// Starting width of the next paste cascade column. Paste raises it by offset each time the
        /// width wraps, and nothing in this file lowers it again, so the first wrap restarts at 4,
        /// the next at 6, and so on.
        /// </summary>
        double verPoint = 2;

        /// <summary>
        /// Supplies 50 by 30 to the base as this band's default size; when the base applies it is
        /// decided there.
        /// </summary>
        protected override SizeF DefauteSize
        {
            get
            {
                return new SizeF(50f, 30f);
            }
        }

        /// <summary>
        /// 初始化新的DetailWorkLayer类的实例
        /// </summary>
        public DetailWorkLayer()
        {
            this.IsGray = true;
            // These handlers are attached before BuildDataLayer runs at the end of the
            // constructor, so any change events raised in between find DataLayer still null, and
            // every handler below returns without writing.
            this.AddedElement += new EventHandler<AddObjectEventArgs<ActiveElement>>(Lable_AddedElement);
            this.RemovedElement += new EventHandler<AddObjectEventArgs<ActiveElement>>(Lable_RemovedElement);
            this.InsertedElement += new EventHandler<InsertObjectEventArgs<ActiveElement>>(DetailWorkLayer_InsertedElement);
            this.BackgroundNotPrintChanged += new EventHandler(DetailWorkLayer_BackgroundNotPrintChanged);
            this.FillColorChanged += new EventHandler(DetailWorkLayer_BackgroundColorChanged);
            this.StrokeColorChanged += new EventHandler(DetailWorkLayer_StrokeColorChanged);
            this.IsSelectedChanged += new EventHandler(DetailWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(DetailWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(DetailWorkLayer_IsLockedChanged);
            this.OriginSizeChanged += new EventHandler(DetailWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(DetailWorkLayer_AngleChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(DetailWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(DetailWorkLayer_SizeChanged);
            // OriginLocation is where children are drawn from. It starts at the band's Location
            // and is moved row by row in NormalDisplay.
            OriginLocation = CalculateOriginLocation();
            // The base's main-data-source change is copied into the data layer by
            // DetailDataLayer_MainDataSourceChanged; the reverse direction goes through
            // NewObject_PropertyReplaced.
            this.MainDataSourceChanged += new EventHandler<ObjectReplaceEventArgs<string>>(DetailDataLayer_MainDataSourceChanged);

            this.LineHeightChanged += new EventHandler(DetailWorkLayer_LineHeightChanged);

            this.AutoPagingChanged += new EventHandler(DetailWorkLayer_AutoPagingChanged);

            // Creating the data layer here also, through the DataLayer setter, hooks
            // DataSerializing and the property and collection events, so from this point the
            // two-way sync is live.
            this.BuildDataLayer();
        }

        /// <summary>
        /// Runs whenever the current data layer is about to be serialized, so the saved data
        /// carries this band's geometry, colours and flags as they are at save time, whichever
        /// change handlers ran before.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        /// <summary>
        /// This and the similar mirror handlers below copy one value into the data layer without an
        /// undo group, and do nothing while no data layer exists.
        /// </summary>
        void DetailWorkLayer_AutoPagingChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.AutoPaging = this.AutoPaging;
            }
        }

        void DetailWorkLayer_LineHeightChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.LineHeight = this.LineHeight;
            }
        }

        /// <summary>
        /// A rotation is stored only as the rectangle's anchor and two side vectors, so no angle
        /// value is written; the three vectors fully describe the rotated band.
        /// </summary>
        void DetailWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The angle change writes three properties inside one group, so they undo as a
                // single step.
                this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.RectangleWorkLayer_SetAngle, UndoMode.Group));
                // ContainRectangle already holds the rotated geometry when this event fires, so
                // its origin and sides are copied as they stand.
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.RectangleWorkLayer_SetAngle, UndoMode.Group));
            }
        }

        void DetailWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsLocked = this.IsLocked;
            }
        }

        void DetailWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsBackground = this.IsBackground;
            }
        }

        void DetailWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsSelected = this.IsSelected;
            }
        }

        void DetailWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The colour is rebuilt from its A, R, G and B bytes in the data layer's own
                // colour type; ConstructWorkLayer and NewObject_PropertyReplaced do the reverse
                // with Color.FromArgb.
                this.DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
            }
        }

        void DataSourceContainer_RemovedDataSource(object sender, AddObjectEventArgs<DataSource> e)
        {
            e.Object.BindingSource.ListChanged -= new ListChangedEventHandler(BindingSource_ListChanged);
        }

        void DataSourceContainer_AddedDataSource(object sender, AddObjectEventArgs<DataSource> e)
        {
            e.Object.BindingSource.ListChanged += new ListChangedEventHandler(BindingSource_ListChanged);
        }

        void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
        }

        void DetailDataLayer_MainDataSourceChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // base.MainDataSource is read here, the same value the MainDataSource property
                // returns elsewhere in this class.
                this.DataLayer.MainDataSource = base.MainDataSource;
            }
        }

        void DetailWorkLayer_BackgroundColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The fill colour is stored as the data layer's FillColor. When the data layer
                // reports a change, NewObject_PropertyReplaced matches it under the property name
                // BackgroundColor, not FillColor.
                this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
            }
        }

        void DetailWorkLayer_BackgroundNotPrintChanged(object sender, EventArgs e)
        {
            // This flag is not copied into the data layer. The new value is reported as the
            // BackgroundNotPrint operate state instead, the same value CheckOperateState returns
            // for that command and SendCommand sets.
            this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BackgroundNotPrint", this.BackgroundNotPrint, OperateType.Property)));
        }

        void DetailWorkLayer_InsertedElement(object sender, InsertObjectEventArgs<ActiveElement> e)
        {
            // Children that are not work layers have no data layer, so they are kept in the
            // element list only and never reach the data model.
            IWorkLayer layer = e.Object as IWorkLayer;
            if (this.DataLayer != null && layer != null)
            {
                // The data layer is built and added only once, which guards against echoes from
                // the data-model handlers.
                if (!this.DataLayer.Elements.Contains(layer.DataLayer))
                {
                    // The child's data layer is built or refreshed first, so it carries the
                    // child's current geometry. Inserting it then raises the data layer's Inserted
                    // event, which Elements_Inserted skips because the child is already among this
                    // band's elements.
                    layer.BuildDataLayer();
                    // The same index is used on both lists, so the data-layer child order follows
                    // the element order only as long as both lists were aligned before the insert.
                    this.DataLayer.Elements.Insert(e.Index, layer.DataLayer);
                }
            }
        }

        void Lable_RemovedElement(object sender, AddObjectEventArgs<ActiveElement> e)
        {
            IWorkLayer layer = e.Object as IWorkLayer;
            if (this.DataLayer != null && layer != null)
            {
                if (this.DataLayer.Elements.Contains(layer.DataLayer))
                {
                    // Removing the child's data layer raises the data layer's Removed event, and
                    // Elements_RemovedChild then removes any work layer that still holds that data
                    // layer.
                    this.DataLayer.Elements.Remove(layer.DataLayer);
                }
            }
        }

        void Lable_AddedElement(object sender, AddObjectEventArgs<ActiveElement> e)
        {
            IWorkLayer layer = e.Object as IWorkLayer;
            if (this.DataLayer != null && layer != null)
            {
                if (!this.DataLayer.Elements.Contains(layer.DataLayer))
                {
                    layer.BuildDataLayer();
                    // Added elements go to the end of both lists, so a plain add keeps the two
                    // orders aligned.
                    this.DataLayer.Elements.Add(layer.DataLayer);
                }
            }
        }

        PointF CalculateOriginLocation()
        {
            // Location is held as doubles and narrowed to float here for the drawing code.
            return new PointF((float)this.Location.X, (float)this.Location.Y);
        }

        /// <summary>
        /// Hidden from the property grid; the value is only forwarded to the base.
        /// </summary>
        [Browsable(false)]
        public new Color ForegroundColor
        {
            set
            {
                base.ForegroundColor = value;
            }
            get
            {
                return base.ForegroundColor;
            }
        }

        /// <summary>
        /// Hidden from the property grid. Changes still raise IsBackgroundChanged, whose handler
        /// copies the flag into the data layer.
        /// </summary>
        [Browsable(false)]
        public new bool IsBackground { get { return base.IsBackground; } set { base.IsBackground = value; } }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Ctrl or Shift plus the left button starts an element drag instead of normal
            // selection handling. The flag is armed here and consumed by the next mouse move.
            if (e.Button == MouseButtons.Left && (System.Windows.Forms.Control.ModifierKeys == Keys.Control || System.Windows.Forms.Control.ModifierKeys == Keys.Shift))
            {
                preDoDragDropFlag = true;
                // The focal element is marked selected so the following OnMouseMove takes its
                // selected-elements branch and drags the whole unlocked selection together.
                if (this.FocalElement != null)
                {
                    this.FocalElement.IsSelected = true;
                }
                // Returning here skips the base press handling, so the base does not act on the
                // selection while a drag is being armed.
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The modifiers are checked again, so releasing Ctrl or Shift before moving sends the
            // move to normal handling, and the flag is still cleared below.
            if (preDoDragDropFlag && e.Button == MouseButtons.Left && (System.Windows.Forms.Control.ModifierKeys == Keys.Control || System.Windows.Forms.Control.ModifierKeys == Keys.Shift))
            {
                // Collects only unlocked elements; locked ones are never dragged.
                ElementCollection dragList = new ElementCollection();
                if (this.FocalElement != null && this.FocalElement.IsSelected)
                {
                    foreach (ActiveElement ae in this.SelectedElementsCollection)
                    {
                        if (!ae.IsLocked)
                        {
                            dragList.Add(ae);
                        }
                    }
                    // Locked elements are left out of the list, so the focal element's index is
                    // looked up in the filtered list. It is -1 if the focal element is itself
                    // locked.
                    curDragElementIndex = dragList.IndexOf(this.FocalElement);
                }
                else if (this.FocalElement != null)
                {
                    if (!this.FocalElement.IsLocked)
                    {
                        dragList.Add(this.FocalElement);
                    }
                    // Index 0 matches the single element added. If the focal element is locked the
                    // list stays empty and no drag starts.
                    curDragElementIndex = 0;
                }
                // An empty list means nothing draggable was under the press, so no data object is
                // built.
                if (dragList.Count >= 1)
                {
                    // The data object carries a tab-joined text of the elements, cloned data
                    // layers and an image, as built by SetElementsToDataObject.
                    IDataObject dataObj = this.SetElementsToDataObject(dragList);
                    if (dataObj != null)
                    {
                        // The grab offset is remembered so OnDragOver keeps the same point of the
                        // element under the pointer; it is taken in this band's units, as
                        // OnDragOver reads the pointer.
                        DrawGraphicsState dst = e.DrawGraphics.Save();
                        this.ReadjustGraphics(e.DrawGraphics);
                        // FocalElement is not null here, because both branches that put anything
                        // into dragList require it. Example: pointer at (30, 20) and element at
                        // (25, 18) gives an offset of 5 by 2.
                        offsetSize = new LengthSize(e.GSPoint.X - this.FocalElement.Location.X, e.GSPoint.Y - this.FocalElement.Location.Y);
                        // Restores the transform saved above, so the adjustment made for the
                        // offset does not leak into later drawing.
                        e.DrawGraphics.Load(dst);
                        // Copy is the only effect offered; OnDragEnter accepts element lists only
                        // when Copy is the allowed effect.
                        e.DrawGraphics.GraphicsControl.DoDragDrop(dataObj, DragDropEffects.Copy);
                    }
                }
            }
            else
            {
                base.OnMouseMove(e);
            }
            // The flag is always cleared, so a drag starts at most once per press.
            preDoDragDropFlag = false;
            // Every move, whether it started a drag or went to the base, reports the pointer
            // position as the HandPosition operate state, with the point in the parameter.
            OperateInfo handPosition = new OperateInfo("HandPosition", OperateType.Property);
            handPosition.Parameter = e.GSPoint;
            this.OnOperateStateChanged(new OperateEventArgs(handPosition));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Clearing the flag here covers a press that is released without any move, so a later
            // unmodified move cannot start a drag.
            preDoDragDropFlag = false;
        }

        protected override void HandMouseDownToElement(ActiveElement child, MouseEventArgs e)
        {
            // Locked children get no press handling at all, so a press on them neither starts
            // moving nor resizing them.
            if (!child.IsLocked)
            {
                base.HandMouseDownToElement(child, e);
            }
        }

        protected override void HandMouseUpToElement(ActiveElement child, MouseEventArgs e)
        {
            if (!child.IsLocked)
            {
                base.HandMouseUpToElement(child, e);
            }
            else
            {
                // Clicking a locked element still selects it, but mouse handling for editing it is
                // skipped.
                this.SelectedElement = child;
            }
        }

        protected override void OnOperateEnd(OperateEventArgs e)
        {
            // The base finishes the operation first; NotifyOperateOver writes the final geometry
            // during it, so those writes fall inside the undo group before it is closed here.
            base.OnOperateEnd(e);
            if (this.DataLayer != null)
            {
                // Commands not listed opened no group in OnOperateStart, so none is closed for
                // them here.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.Normal));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.Normal));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.Normal));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Normal));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.Normal));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.Normal));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.Normal));
                        break;
                    case "SetLineHeight":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DetaiDataLayer_SetLineHeight, UndoMode.Normal));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Geometry is copied into the data layer without an undo group; the group is opened and
        /// closed by OnOperateStart and OnOperateEnd.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            // The base runs first, so ContainRectangle already holds the updated geometry when it
            // is copied below.
            base.NotifyOperateOver(e);
            if (this.DataLayer != null)
            {
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            }
        }

        /// <summary>
        /// Undo begins before the base starts the operation, and OnOperateEnd closes it after the
        /// base finishes. The command names in the two methods must match.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.Normal));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.Normal));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.Normal));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Normal));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.Normal));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.Normal));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.Normal));
                        break;
                    case "SetLineHeight":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DetaiDataLayer_SetLineHeight, UndoMode.Normal));
                        break;
                    default:
                        break;
                }
            }
            // The base is called last, so the undo group is already open when the operation makes
            // its first change.
            base.OnOperateStart(e);
        }

        /// <summary>
        /// A resize rewrites anchor and both sides inside one group, so the three writes undo as
        /// one step labelled with the set-size text.
        /// </summary>
        void DetailWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.WorkLayer_SetSize, UndoMode.Group));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.WorkLayer_SetSize, UndoMode.Group));
            }
        }

        /// <summary>
        /// Moving the band is recorded the same way as a resize: all three vectors are rewritten
        /// inside one group, labelled with the set-location text.
        /// </summary>
        void DetailWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.WorkLayer_SetLocation, UndoMode.Group));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.WorkLayer_SetLocation, UndoMode.Group));
            }
        }

        void DetailWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Only the original size is copied here, as a single value without an undo group.
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            }
        }

        protected override void HandMouseMoveToElement(ActiveElement child, MouseEventArgs e)
        {
            if (!child.IsLocked)
            {
                base.HandMouseMoveToElement(child, e);
            }
            else
            {
                // Hovering a locked element clears the focal element, so a drag cannot start from
                // it.
                this.FocalElement = null;
            }
        }

        protected override void HandMouseClickToElement(ActiveElement child, MouseEventArgs e)
        {
            // A click on a locked child is ignored; a press, by contrast, still selects it through
            // HandMouseUpToElement.
            if (!child.IsLocked)
            {
                base.HandMouseClickToElement(child, e);
            }
        }

        protected override void HandMouseDoubleClickToElement(ActiveElement child, MouseEventArgs e)
        {
            if (!child.IsLocked)
            {
                base.HandMouseDoubleClickToElement(child, e);
            }
        }

        protected override void OnRemovedElement(AddObjectEventArgs<ActiveElement> e)
        {
            // Only DataElement children have input boxes, so only they were given the
            // LostInputFocus handler in OnAddedElement.
            DataElement dataElement = e.Object as DataElement;
            if (dataElement != null)
            {
                // The handler is removed before the base removal runs, so a removed element no
                // longer closes its input box through this band.
                dataElement.LostInputFocus -= new EventHandler(Object_LostFocus);
            }
            base.OnRemovedElement(e);
        }

        protected override void OnAddedElement(AddObjectEventArgs<ActiveElement> e)
        {
            DataElement dataElement = e.Object as DataElement;
            if (dataElement != null)
            {
                // The handler is attached before the base add runs, so an element that loses focus
                // during or after adding already closes its input box.
                dataElement.LostInputFocus += new EventHandler(Object_LostFocus);
            }
            base.OnAddedElement(e);
        }

        protected override void OnMainDataSourceChanged(ObjectReplaceEventArgs<string> e)
        {
            base.OnMainDataSourceChanged(e);
        }

        protected override void ActivateTabElement(ActiveElement av, DrawGraphics dg)
        {
            base.ActivateTabElement(av, dg);
        }

        /// <summary>
        /// 当焦点切换至另一个对象时的处理
        /// </summary>
        void Object_LostFocus(object sender, EventArgs e)
        {
            // Only DataElement senders have an input box, so any other sender is ignored.
            DataElement da = sender as DataElement;
            if (da == null)
            {
                return;
            }
            da.CloseInputBox();
        }

        protected override void OnDragEnter(DragMouseEventArgs drgevent)
        {
            // The graphics are adjusted to this band first, so the base drag handling reads the
            // pointer in this band's units, as OnDragOver does.
            this.ReadjustGraphics(drgevent.DrawGraphics);
            // Returns null when the payload has no element list. When it has one, the dragged
            // elements are new work layers built around the data layers in the payload, not the
            // source elements.
            IList<ActiveElement> activeElements = GetElementsFromDataObject(drgevent.Data);
            if (activeElements != null && drgevent.AllowedEffect == DragDropEffects.Copy)
            {
                // The list is wrapped read-only, so drag code elsewhere can read the dragged
                // elements but not change which ones they are.
                this.DragElements = new ReadOnlyCollection<ActiveElement>(activeElements);
                drgevent.Effect = DragDropEffects.Copy;
                // Selection is cleared so the drop leaves only the newly added elements selected.
                this.ClearSelectedElements();
            }
            else
            {
                ActiveElement dragElement = null;
                // When the payload holds no string, drag is null, the switch below falls to
                // default and nothing is created, so the drag is not taken up here.
                string drag = drgevent.Data.GetData(typeof(string)) as string;

                // Toolbox payloads are lines separated by newlines: a kind, then optionally a data
                // source name and a column name.
                string[] strSplit = drag != null ? drag.Split('\n') : null;
                if (strSplit != null && strSplit.Length >= 1)
                {
                    // Only the first line picks the kind; the other lines, when present, are read
                    // as a data source name and a column name after the element has been created.
                    drag = strSplit[0];
                }
                // Each toolbox kind builds a new work layer. Barcode kinds also set a sample text,
                // whether the digits are drawn and, for some, font auto-fit or the position of the
                // digits.
                switch (drag)
                {
                    case "Text":
                        dragElement = new TextWorkLayer();
                        break;
                    case "TextLine":
                        dragElement = new TextLineWorkLayer();
                        break;
                    case "Section":
                        dragElement = new SectionWorkLayer();
                        break;
                    case "Circle":
                        dragElement = new CircleWorkLayer();
                        break;
                    case "Ellipse":
                        dragElement = new EllipseWorkLayer();
                        break;
                    case "Rectangle":
                        dragElement = new RectangleWorkLayer();
                        break;
                    case "EquilateralTriangle":
                        dragElement = new EquilateralTriangleWorkLayer();
                        break;
                    case "RightAngledTriangle":
                        dragElement = new RightAngledTriangleWorkLayer();
                        break;
                    case "IsocelesTriangle":
                        dragElement = new IsocelesTriangleWorkLayer();
                        break;
                    case "Polyline":
                        dragElement = new PolylineWorkLayer();
                        break;
                    case "InerraticPolygon":
                        dragElement = new PolygonWorkLayer();
                        break;
                    case "Picture":
                        // Pictures keep their aspect ratio when resized.
                        dragElement = new PictureWorkLayer() { ProportionalZoom = true };
                        break;
                    case "Metafile":
                        // The three metafile kinds share the image filter and the default metafile
                        // resource; the Image and FileName variants differ only in DataSourceType.
                        dragElement = new MetafileWorkLayer() { ImageFilter = Properties.Resources.LabelWorkLayer_AllImageFileFilter, Metafile = Properties.Resources.Metafile, ProportionalZoom = true };
                        break;
                    case "MetafileImage":
                        dragElement = new MetafileWorkLayer() { ImageFilter = Properties.Resources.LabelWorkLayer_AllImageFileFilter, Metafile = Properties.Resources.Metafile, ProportionalZoom = true, DataSourceType = "Image" };
                        break;
                    case "MetafileFileName":
                        dragElement = new MetafileWorkLayer() { ImageFilter = Properties.Resources.LabelWorkLayer_AllImageFileFilter, Metafile = Properties.Resources.Metafile, ProportionalZoom = true, DataSourceType = "FileName" };
                        break;
                    case "Diamond":
                        dragElement = new DiamondWorkLayer();
                        break;
                    case "TextLinks":
                        dragElement = new TextLinksWorkLayer();
                        break;
                    case "AutoText":
                        dragElement = new AutoTextWorkLayer();
                        break;
                    case "UPCA":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.UPCA, Text = "089600124569", DrawCodeFlag = true, AutoAdjectFontSize = true };
                        break;
                    case "UCC12":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.UCC12, Text = "089600124569", DrawCodeFlag = true, AutoAdjectFontSize = true };
                        break;
                    case "UPCE":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.UPCE, Text = "0896000", DrawCodeFlag = true, AutoAdjectFontSize = true };
                        break;
                    case "UPCSupplemental2Digit":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.UPCSupplemental2Digit, Text = "12", DrawCodeFlag = true, CodePosition = Barcodes.BarcodeCodePosition.Above };
                        break;
                    case "UPCSupplemental5Digit":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.UPCSupplemental5Digit, Text = "12345", DrawCodeFlag = true, CodePosition = Barcodes.BarcodeCodePosition.Above };
                        break;
                    case "EAN13":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.EAN13, Text = "6901234567892", DrawCodeFlag = true, AutoAdjectFontSize = true };
                        break;
                    case "UCC13":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.UCC13, Text = "6901234567892", DrawCodeFlag = true, AutoAdjectFontSize = true };
                        break;
                    case "EAN8":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.EAN8, Text = "6901234", DrawCodeFlag = true, AutoAdjectFontSize = true };
                        break;
                    case "ITF14":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.ITF14, Text = "06901234567892", DrawCodeFlag = true };
                        break;
                    case "Codabar":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Codabar, Text = "a0123456789012345678901234567a", DrawCodeFlag = true };
                        break;
                    case "PostNet":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.PostNet, Text = "12345678912", DrawCodeFlag = true };
                        break;
                    case "Bookland":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Bookland, Text = "9787500656869", DrawCodeFlag = true, AutoAdjectFontSize = true };
                        break;
                    case "ISBN":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.ISBN, Text = "9787500656869", DrawCodeFlag = true, AutoAdjectFontSize = true };
                        break;
                    // USD8 has no case of its own and falls through to Code11.
                    case "USD8":
                    case "Code11":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Code11, Text = "123456", DrawCodeFlag = true };
                        break;
                    case "Code39":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Code39, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "LOGMARS":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.LOGMARS, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "Code39Extended":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Code39Extended, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "Code93":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Code93, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    // These MSI and Plessey variants all create an MSIMod10 barcode.
                    case "MSIMod10":
                    case "MSI2Mod10":
                    case "MSIMod11":
                    case "MSIMod11Mod10":
                    case "ModifiedPlessey":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.MSIMod10, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "Interleaved2of5":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Interleaved2of5, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "Standard2of5":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Standard2of5, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "Industrial2of5":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Industrial2of5, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "Code128":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Code128, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "Code128A":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Code128A, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "Code128B":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Code128B, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "Code128C":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.Code128C, Text = "02000501824052", DrawCodeFlag = true };
                        break;
                    case "JAN13":
                        dragElement = new BarcodeWorkLayer() { Type = Barcodes.BarcodeType.JAN13, Text = "4901234567892", DrawCodeFlag = true, AutoAdjectFontSize = true };
                        break;
                    case "QRCode":
                        // The two 2D codes start with their own type name as the encoded text.
                        dragElement = new QRCodeWorkLayer() { Text = "QRCode" };
                        break;
                    case "PDF417":
                        dragElement = new Pdf417WorkLayer() { Text = "PDF417" };
                        break;
                    case "DetailContainer":
                        // A new band is built and shown while dragging, but OnDragDrop does not
                        // add it to this band.
                        dragElement = new DetailWorkLayer();
                        break;
                    default:
                        break;
                }
                if (dragElement != null)
                {
                    // Copy matches what the mouse-move drag source offers, so toolbox drags and
                    // element drags use the same effect.
                    drgevent.Effect = DragDropEffects.Copy;
                    drgevent.Cursor = Cursors.SizeAll;
                    this.ClearSelectedElements();
                    // The single new element becomes the drag list, so curDragElementIndex 0, set
                    // further down, always refers to it.
                    this.DragElements = new ReadOnlyCollection<ActiveElement>(new ActiveElement[] { dragElement });
                    DataElement de = dragElement as DataElement;
                    // Binding applies only when both the source and the column were given. Any
                    // failure in the lookup marks the element as having no valid data.
                    if (de != null && strSplit != null && strSplit.Length >= 3)
                    {
                        try
                        {
                            // The data source is looked up by name in the shared main container,
                            // not in this band's container.
                            DataSource ds = DataSourceContainer.MainContainer.DataSources[strSplit[1]];
                            if (ds != null)
                            {
                                // An existing TargetDataSource is reused and pointed at the new
                                // source and column; otherwise a new one is created and assigned.
                                // Both paths set FillDataValid to true.
                                if (de.TargetDataSource != null)
                                {
                                    de.TargetDataSource.DataSource = ds;
                                    de.TargetDataSource.BindingName = strSplit[2];
                                    de.FillDataValid = true;
                                }
                                else
                                {
                                    TargetDataSource target = new TargetDataSource();
                                    target.DataSource = ds;
                                    target.BindingName = strSplit[2];
                                    de.TargetDataSource = target;
                                    de.FillDataValid = true;
                                }
                            }
                        }
                        catch
                        {
                            de.FillDataValid = false;
                        }
                    }
                    // The toolbox element is the only drag element, so index 0 is the element
                    // under the pointer.
                    curDragElementIndex = 0;
                    // A new toolbox item is held at 40% of its size from the pointer. Example: a
                    // 50 by 30 element gives an offset of 20 by 12.
                    offsetSize = new LengthSize(dragElement.Size.Width * 0.4, dragElement.Size.Height * 0.4);
                }
            }
            // The base drag-enter runs in every case, whether or not anything was accepted above.
            base.OnDragEnter(drgevent);
        }

        public override void Dispose()
        {
            // Each DataElement child has its LostInputFocus handler removed, the same one attached
            // in OnAddedElement.
            foreach (ActiveElement ae in base.Elements)
            {
                DataElement dataElement = ae as DataElement;
                if (dataElement != null)
                {
                    dataElement.LostInputFocus -= new EventHandler(Object_LostFocus);
                }
            }
            // The data layer's property and collection handlers are removed, so the data layer
            // stops pushing changes into this band.
            if (this.DataLayer != null)
            {
                this.DataLayer.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);

                this.DataLayer.Elements.Added -= new EventHandler<AddObjectEventArgs<Fennerel.DataLayers.IDataLayer>>(Elements_AddedChild);
                this.DataLayer.Elements.Inserted -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.IDataLayer>>(Elements_Inserted);
                this.DataLayer.Elements.Removed -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.IDataLayer>>(Elements_RemovedChild);
                // Base disposal runs only when a data layer exists.
                base.Dispose();
            }
        }

        protected override void NormalDisplay(DrawGraphics ds)
        {
            // Print, print preview and image output repeat the children once per data row; every
            // other target draws the single designer row in the else branch.
            if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
            {
                // Finds the join between the container's main source and this band's source, in
                // either direction, and normalizes it so the Left side is always the parent.
                JoinItem joinTemp = new JoinItem();
                // A join is looked for only when the band has a container, both the container and
                // the band name a source, and the container has at least one join.
                if (this.Container != null && !string.IsNullOrEmpty(this.Container.MainDataSource) && !string.IsNullOrEmpty(this.MainDataSource) && this.Container.JoinItems != null && this.Container.JoinItems.Count >= 1)
                {
                    // The first join that matches in either direction wins; the loop stops there.
                    foreach (JoinItem tem in this.Container.JoinItems)
                    {
                        if (tem.LeftName == this.Container.MainDataSource && tem.RightName == this.MainDataSource)
                        {
                            joinTemp.LeftName = tem.LeftName;
                            joinTemp.LeftItemName = tem.LeftItemName;
                            joinTemp.RightName = tem.RightName;
                            joinTemp.RightItemName = tem.RightItemName;
                            break;
                        }
                        else if (tem.RightName == this.Container.MainDataSource && tem.LeftName == this.MainDataSource)
                        {
                            joinTemp.LeftName = tem.RightName;
                            joinTemp.LeftItemName = tem.RightItemName;
                            joinTemp.RightName = tem.LeftName;
                            joinTemp.RightItemName = tem.LeftItemName;
                            break;
                        }
                    }
                }

                // Both lookups index by name. If no join was found, the parent source is looked up
                // but never used for matching.
                DataSource dataSourceTopTemp = DataSourceContainer.MainContainer.DataSources[this.Container.MainDataSource];
                DataSource dataSourceTemp = DataSourceContainer.MainContainer.DataSources[this.MainDataSource];
                // pValue stays null when no valid join was found, and then only the non-join half
                // of the test below can pass.
                object pValue = null;
                // pValue is read once, before the loop. Every detail row is compared against the
                // same parent record.
                if (joinTemp.IsValid && dataSourceTopTemp != null)
                {
                    pValue = dataSourceTopTemp[joinTemp.LeftItemName];
                }
                OriginLocation = (PointF)this.ContainRectangle.Origin;
                // Rows are drawn one per LineHeight, starting at the band's own origin, so
                // OriginLocation is reset before the loop; child elements position themselves
                // relative to it.
                while (dataSourceTemp != null && dataSourceTemp.Position <= dataSourceTemp.Count - 1)
                {
                    // Stops once the next row would cross the bottom edge of the band. Example:
                    // origin Y 10, height 30, LineHeight 5 gives rows at 10, 15, 20, 25, 30 and
                    // stops before 35 because 35 > 10 + 30 - 5.
                    if (OriginLocation.Y > (this.ContainRectangle.Origin.Y + this.Size.Height - LineHeight))
                    {
                        break;
                    }

                    // A record is drawn when no join applies and the container accepts this row,
                    // or when a join applies and the parent's key value equals this row's join
                    // column. Records that fail the test are skipped without moving
                    // OriginLocation.
                    if (joinTemp.IsValid == false && (this.Container == null || (this.Container != null && this.Container.SelectedDatasContainsDetaiData(dataSourceTemp, dataSourceTemp.Position))) || joinTemp.IsValid == true && pValue != null && pValue.Equals(dataSourceTemp[dataSourceTemp.Position, joinTemp.RightItemName]))
                    {
                        // The container is told the current row before drawing, so bound children
                        // read this record's values.
                        this.Container.SetDataPostion(dataSourceTemp, false);
                        // The graphics state is saved and restored around each row, so the
                        // transform set by ReadjustGraphics does not build up from one row to the
                        // next.
                        DrawGraphicsState state = ds.Save();
                        ReadjustGraphics(ds);
                        DrawElements(ds);
                        // The graphics are adjusted for each row from the current OriginLocation,
                        // so each row's children draw one LineHeight below the previous row.
                        if (ds.DrawTarget == DrawTarget.Display)
                        {
                            DrawDragElements(ds);
                        }
                        ds.Load(state);

                        if (ds.DrawTarget == DrawTarget.Print)
                        {
                            // Only real printing reports progress for each record drawn, with the
                            // source name, the record key and its position.
                            this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("DataPrintCompleted", new PrintProgressState(this.MainDataSource, dataSourceTemp.GetKey(dataSourceTemp.Position), dataSourceTemp.Position), OperateType.Property)));
                        }

                        //如果printTimes为0时，说明CanvasWorkLayer也绑定了。
                        //试图获取绑定值，如果获取失败，默认为1
                        if (printTimes == 0 && this.Container != null && this.Container.PrintDataSource != null && !string.IsNullOrEmpty(this.Container.PrintDataSource.Name) && !string.IsNullOrEmpty(this.Container.PrintDataSource.BindingName) && !string.IsNullOrEmpty(this.MainDataSource) && string.Compare(this.Container.PrintDataSource.Name, this.MainDataSource) == 0)
                        {
                            // The bound value is turned into a string and parsed. Example: a value
                            // of 3 sets printTimes to 3, and the record is then drawn three times
                            // on three lines before the position moves on.
                            if (!double.TryParse(dataSourceTemp[this.Container.PrintDataSource.BindingName].ToString(), out printTimes))
                            {
                                printTimes = 1;
                            }
                        }

                        // OriginLocation moves down by one line for each drawn record, including
                        // each extra copy of the same record.
                        OriginLocation = new PointF(OriginLocation.X, (float)(OriginLocation.Y + LineHeight));

                        // One copy has been drawn. While copies remain, continue skips advancing
                        // the position, so the same record is drawn again on the next line.
                        printTimes--;
                        // When printTimes was never set from data it drops from 0 to -1, so the
                        // record prints once; it only becomes 0 again through
                        // PreparePrintDataRecord.
                        if (printTimes >= 1)
                        {
                            // The loop goes back to the top, so the bottom-edge check applies to
                            // each copy. Copies left when the band is full stay in printTimes and
                            // the position is not moved, so they are drawn at the next draw of
                            // this band.
                            continue;
                        }
                        // Counts records that have been fully drawn, after all of their copies; it
                        // goes back to 0 when the data runs out.
                        this.DataIndex++;
                    }

                    // Advances to the next row while one remains. Example: with Count 4, positions
                    // 0 to 2 advance, and position 3 takes the else branch.
                    if (dataSourceTemp.Position <= dataSourceTemp.Count - 2)
                    {
                        // The row moves forward through InnerPosition, and the next pass of the
                        // loop tests the new row.
                        dataSourceTemp.InnerPosition = dataSourceTemp.Position + 1;
                    }
                    else
                    {
                        // At the last row the parent source is put back on its current record when
                        // a join applies. Otherwise the position rewinds to 0, unless the row is
                        // locked.
                        if (joinTemp.IsValid)
                        {
                            this.Container.SetDataPostion(dataSourceTopTemp, false);
                        }
                        else
                        {
                            if (!dataSourceTemp.IsRowLocked)
                            {
                                dataSourceTemp.InnerPosition = 0;
                            }
                        }
                        // Reaching the end of the data resets DataIndex and leaves the loop, even
                        // if the band still has room.
                        this.DataIndex = 0;
                        break;
                    }
                }
            }
            else
            {
                // In the designer the band is drawn only when its shape is a Rectangle; otherwise
                // nothing is drawn here.
                Fennerel.VectorGraphics.Rectangle rect = this.Graph as Fennerel.VectorGraphics.Rectangle;
                if (rect != null)
                {
                    // The corners are taken in the order Origin, DotTwo, DotThree, DotOne so the
                    // polygon follows the rectangle's outline without crossing.
                    PointF[] ps = new PointF[] { (PointF)rect.Origin, (PointF)rect.DotTwo, (PointF)rect.DotThree, (PointF)rect.DotOne };
                    Vector2D origvec = rect.Side0.Copy();
                    // In the designer only the first row is shown. This is the band outline
                    // shortened by one LineHeight along Side0, filled, and then the full frame is
                    // drawn over it.
                    origvec.Length = LineHeight;
                    PointF[] ps1 = new PointF[] { (PointF)(rect.Origin + origvec), (PointF)(rect.DotTwo + origvec), (PointF)rect.DotThree, (PointF)rect.DotOne };
                    // The shortened area is filled with the band's Fill and outlined with its
                    // Stroke, then the full frame is drawn over it with the same Stroke.
                    ds.Graphics.FillPolygon(Fill, ps1);
                    ds.Graphics.DrawPolygon(Stroke, ps1);
                    ds.Graphics.DrawPolygon(Stroke, ps);
                    // Children are drawn from the band's own origin, as for the first printed row.
                    OriginLocation = (PointF)this.ContainRectangle.Origin;
                    DrawGraphicsState state = ds.Save();
                    ReadjustGraphics(ds);
                    DrawElements(ds);
                    // DrawDragElements runs only for screen display, so elements being dragged
                    // over the band appear there and in no output.
                    if (ds.DrawTarget == DrawTarget.Display)
                    {
                        DrawDragElements(ds);
                    }
                    ds.Load(state);
                }
            }
        }

        public void BuildDataLayer()
        {
            // A data layer is created on first use, and geometry, colors and flags are then pushed
            // into it. This also runs before every serialization.
            if (this.DataLayer == null)
            {
                this.DataLayer = NewDataLayer();
            }
            if (this.DataLayer == null)
            {
                return;
            }
            // Unlike the single-property handlers, all values are written at once and without an
            // undo group. IsSelected, which its handler does sync, is not copied here.
            this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
            this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
            this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
            this.DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
            this.DataLayer.MainDataSource = this.MainDataSource;
            this.DataLayer.IsLocked = this.IsLocked;
            this.DataLayer.IsBackground = this.IsBackground;
            this.DataLayer.LineHeight = this.LineHeight;
            this.DataLayer.AutoPaging = this.AutoPaging;
        }

        public void ConstructWorkLayer()
        {
            // Without a data layer there is nothing to load from, so the work layer keeps its
            // current state.
            if (this.DataLayer == null) return;
            // IsConstructing stays true while state is copied from the data layer, so listeners
            // can tell loading apart from user edits.
            this.IsConstructing = true;
            // Geometry is written straight into ContainRectangle rather than through Location or
            // Size. The property setters used after it may raise this band's change handlers,
            // which then write the same values back into the data layer.
            this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
            this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
            this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
            this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
            this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
            this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
            this.IsSelected = this.DataLayer.IsSelected;
            this.IsLocked = this.DataLayer.IsLocked;
            this.AutoPaging = this.DataLayer.AutoPaging;
            this.OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
            this.IsBackground = this.DataLayer.IsBackground;
            // OriginLocation is recomputed after the geometry is loaded, so children start from
            // the loaded position.
            OriginLocation = CalculateOriginLocation();
            this.StrokeColor = Color.FromArgb(this.DataLayer.StrokeColor.A, this.DataLayer.StrokeColor.R, this.DataLayer.StrokeColor.G, this.DataLayer.StrokeColor.B);
            this.FillColor = Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
            // Data source names stored with a mistyped first character are rewritten to the
            // correct spelling on load.
            if (this.DataLayer.MainDataSource == "己卖出的宝贝")
            {
                this.DataLayer.MainDataSource = "已卖出的宝贝";
            }
            if (this.DataLayer.MainDataSource == "己卖出宝贝明细")
            {
                this.DataLayer.MainDataSource = "已卖出宝贝明细";
            }
            // MainDataSource is taken after the name correction above, so the work layer gets the
            // corrected name as well.
            this.MainDataSource = this.DataLayer.MainDataSource;
            this.LineHeight = this.DataLayer.LineHeight;
            // Children are rebuilt entirely from the data layer. ContainElementDataLayer skips
            // duplicates of the same data layer instance.
            base.Elements.Clear();
            foreach (Fennerel.DataLayers.IDataLayer layer in this.DataLayer.Elements)
            {
                // Each data-layer child whose ID DataLayerToWorkLayer knows becomes one new work
                // layer; children with unknown IDs give null and are skipped.
                if (!ContainElementDataLayer(layer))
                {
                    IWorkLayer wlayer = DataLayerToWorkLayer(layer);
                    ActiveElement ae = wlayer as ActiveElement;
                    if (ae != null)
                    {
                        // Each child is given its own data layer and then constructs itself from
                        // it, so a nested band loads its own children the same way.
                        wlayer.DataLayer = layer;
                        wlayer.ConstructWorkLayer();
                    }
                    if (ae != null)
                    {
                        // Adding raises AddedElement; Lable_AddedElement finds the child's data
                        // layer already in the list, so nothing is added twice.
                        base.AddElement(ae);
                    }
                }
            }
            this.IsConstructing = false;
        }

        /// <summary>
        /// Hidden from the property grid; the typed data layer behind the IWorkLayer.DataLayer
        /// member.
        /// </summary>
        [Browsable(false)]
        public DataLayer DataLayer
        {
            get
            {
                return _DataLayer;
            }
            set
            {
                // Handlers move from the old layer to the new one, so only the current data layer
                // triggers a rebuild on serialize.
                if (_DataLayer != value)
                {
                    // The arguments are built before the field changes, so both the old and the
                    // new layer reach OnDataLayerReplaced.
                    ObjectReplaceEventArgs<Fennerel.DataLayers.Lable.DetailDataLayer> e = new ObjectReplaceEventArgs<DataLayer>(_DataLayer, value);
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
                    }
                    _DataLayer = value;
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);
                    }

                    // This runs after the field is updated, so handlers reading DataLayer already
                    // see the new layer.
                    OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// Keeps the two-way sync: data-model changes to children and properties are mirrored back
        /// into this work layer.
        /// </summary>
        void OnDataLayerReplaced(ObjectReplaceEventArgs<DataLayer> e)
        {
            if (this.DataLayerReplaced != null)
            {
                // The public DataLayerReplaced event fires before this band's own subscriptions
                // move, with the arguments passed in their IDataLayer form.
                this.DataLayerReplaced(this, new ObjectReplaceEventArgs<Fennerel.DataLayers.IDataLayer>(e.OldObject, e.NewObject));
            }
            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);

                e.OldObject.Elements.Added -= new EventHandler<AddObjectEventArgs<Fennerel.DataLayers.IDataLayer>>(Elements_AddedChild);
                e.OldObject.Elements.Inserted -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.IDataLayer>>(Elements_Inserted);
                e.OldObject.Elements.Removed -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.IDataLayer>>(Elements_RemovedChild);
            }
            if (e.NewObject != null)
            {
                // Subscriptions are made on the new layer only after they have been removed from
                // the old one, so at most one layer drives this band.
                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);

                e.NewObject.Elements.Added += new EventHandler<AddObjectEventArgs<Fennerel.DataLayers.IDataLayer>>(Elements_AddedChild);
                e.NewObject.Elements.Inserted += new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.IDataLayer>>(Elements_Inserted);
                e.NewObject.Elements.Removed += new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.IDataLayer>>(Elements_RemovedChild);
            }
        }

        void Elements_Inserted(object sender, InsertObjectEventArgs<Fennerel.DataLayers.IDataLayer> e)
        {
            // Skips children that already have a work layer, which prevents a loop when the
            // work-layer side is what added the data layer.
            if (!ContainElementDataLayer(e.Object))
            {
                IWorkLayer wlayer = DataLayerToWorkLayer(e.Object);
                ActiveElement ae = wlayer as ActiveElement;
                if (ae != null)
                {
                    wlayer.DataLayer = e.Object;
                    wlayer.ConstructWorkLayer();
                    // The element goes to the same index the data layer used. InsertedElement then
                    // finds that data layer already present and does not insert it again.
                    base.InsertElement(e.Index, ae);
                }
            }
        }

        void Elements_RemovedChild(object sender, InsertObjectEventArgs<Fennerel.DataLayers.IDataLayer> e)
        {
            // The loop runs backwards so removals do not shift indices that are still to be
            // visited.
            for (int i = base.Elements.Count - 1; i >= 0; i--)
            {
                IWorkLayer layer = base.Elements[i] as IWorkLayer;
                if (layer != null && layer.DataLayer == e.Object)
                {
                    // Every work layer holding the removed data layer is taken out, whatever its
                    // position in the list.
                    base.RemoveElement(base.Elements[i]);
                }
            }
        }

        void Elements_AddedChild(object sender, AddObjectEventArgs<Fennerel.DataLayers.IDataLayer> e)
        {
            if (!ContainElementDataLayer(e.Object))
            {
                IWorkLayer wlayer = DataLayerToWorkLayer(e.Object);
                ActiveElement ae = wlayer as ActiveElement;
                if (ae != null)
                {
                    wlayer.DataLayer = e.Object;
                    wlayer.ConstructWorkLayer();
                    // AddedElement fires from here, and Lable_AddedElement finds the data layer
                    // already present, so it is not added a second time.
                    base.AddElement(ae);
                }
            }
        }

        static IWorkLayer DataLayerToWorkLayer(Fennerel.DataLayers.IDataLayer e)
        {
            IWorkLayer wlayer = null;
            // This reads e.ID before any null test, so a null e throws here; the inner null checks
            // never help.
            switch (e.ID)
            {
                // Maps a stored ID to a new, empty work layer of the matching type; the caller
                // must still assign the data layer and call ConstructWorkLayer. Unknown IDs return
                // null.
                case "Circle":
                    if (e != null)
                    {
                        wlayer = new CircleWorkLayer();
                    }
                    break;
                case "Text":
                    if (e != null)
                    {
                        wlayer = new TextWorkLayer();
                    }
                    break;
                case "TextLine":
                    if (e != null)
                    {
                        wlayer = new TextLineWorkLayer();
                    }
                    break;
                case "Ellipse":
                    if (e != null)
                    {
                        wlayer = new EllipseWorkLayer();
                    }
                    break;
                case "Diamond":
                    if (e != null)
                    {
                        wlayer = new DiamondWorkLayer();
                    }
                    break;
                case "EquilateralTriangle":
                    if (e != null)
                    {
                        wlayer = new EquilateralTriangleWorkLayer();
                    }
                    break;
                case "IsocelesTriangle":
                    if (e != null)
                    {
                        wlayer = new IsocelesTriangleWorkLayer();
                    }
                    break;
                case "Picture":
                    if (e != null)
                    {
                        wlayer = new PictureWorkLayer();
                    }
                    break;
                case "Metafile":
                    if (e != null)
                    {
                        wlayer = new MetafileWorkLayer();
                    }
                    break;
                case "Polyline":
                    if (e != null)
                    {
                        wlayer = new PolylineWorkLayer();
                    }
                    break;
                case "Rectangle":
                    if (e != null)
                    {
                        wlayer = new RectangleWorkLayer();
                    }
                    break;
                case "RightAngledTriangle":
                    if (e != null)
                    {
                        wlayer = new RightAngledTriangleWorkLayer();
                    }
                    break;
                case "AutoText":
                    if (e != null)
                    {
                        wlayer = new AutoTextWorkLayer();
                    }
                    break;
                // The stored ID for polygons is Polygon, while the toolbox and SendOperate use
                // InerraticPolygon; both end in PolygonWorkLayer.
                case "Polygon":
                    if (e != null)
                    {
                        wlayer = new PolygonWorkLayer();
                    }
                    break;
                case "TextLinks":
                    if (e != null)
                    {
                        wlayer = new TextLinksWorkLayer();
                    }
                    break;
                case "Barcode":
                    if (e != null)
                    {
                        wlayer = new BarcodeWorkLayer();
                    }
                    break;
                case "Section":
                    if (e != null)
                    {
                        wlayer = new SectionWorkLayer();
                    }
                    break;
                case "Curve":
                    if (e != null)
                    {
                        wlayer = new CurveWorkLayer();
                    }
                    break;
                case "QRCode":
                    if (e != null)
                    {
                        wlayer = new QRCodeWorkLayer();
                    }
                    break;
                case "PDF417":
                    if (e != null)
                    {
                        wlayer = new Pdf417WorkLayer();
                    }
                    break;
                case "DetailContainer":
                    if (e != null)
                    {
                        wlayer = new DetailWorkLayer();
                    }
                    break;
                default:
                    break;
            }
            return wlayer;
        }

        bool ContainElementDataLayer(Fennerel.DataLayers.IDataLayer data)
        {
            foreach (ActiveElement ae in base.Elements)
            {
                IWorkLayer work = ae as IWorkLayer;
                // The comparison is on interface types, so it is a reference comparison: a clone
                // of a data layer does not count as present.
                if (work != null && work.DataLayer == data)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 更新数据层的属性，当数据层改变相关属性，会影响工作层
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">数据</param>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (this.DataLayer == null) return;
            // Property names not listed here, such as IsLocked, IsSelected and IsBackground, are
            // not mirrored back from the data layer.
            switch (e.PropertyName)
            {
                case "AutoPaging":
                    this.AutoPaging = this.DataLayer.AutoPaging;
                    break;
                case "OriginSize":
                    this.OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    break;
                case "AnchorPoint":
                    this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                    this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                    // The geometry cases write the rectangle directly and then ask for a repaint
                    // of the band's update region themselves.
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "Side0":
                    this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "Side1":
                    this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "MainDataSource":
                    this.MainDataSource = this.DataLayer.MainDataSource;
                    break;
                case "LineHeight":
                    this.LineHeight = this.DataLayer.LineHeight;
                    break;
                case "BackgroundColor":
                    this.FillColor = Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    break;
                case "StrokeColor":
                    this.StrokeColor = Color.FromArgb(this.DataLayer.StrokeColor.A, this.DataLayer.StrokeColor.R, this.DataLayer.StrokeColor.G, this.DataLayer.StrokeColor.B);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Raised from OnDataLayerReplaced whenever the DataLayer property changes to a different
        /// layer.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// 创建新的数据层
        /// </summary>
        /// <returns>返回一个DetailDataLayer类的实例</returns>
        public DataLayer NewDataLayer()
        {
            // Each call returns a fresh, empty DetailDataLayer; BuildDataLayer is what fills it.
            return new DataLayer();
        }

        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                // A data layer of any other type becomes null through the as cast, which detaches
                // the current layer through the setter.
                this.DataLayer = value as Fennerel.DataLayers.Lable.DetailDataLayer;
            }
        }

        IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        }

        private bool _IsConstructing;
        /// <summary>
        /// 获取或读取布尔值
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get
            {
                return _IsConstructing;
            }
            // Only ConstructWorkLayer sets this, true at the start of a load and false at the end.
            private set
            {
                _IsConstructing = value;
            }
        }

        /// <summary>
        /// 将指定元素集内的元素设置到DataObject中
        /// </summary>
        /// <param name="es">指定的元素集</param>
        protected IDataObject SetElementsToDataObject(IEnumerable<ActiveElement> es)
        {
            DataObject dataObj = new DataObject();
            string str = "";
            // Example: two elements whose ToString gives A and B build A, tab, B, tab, and the
            // trailing tab is trimmed below, leaving A and B separated by one tab.
            foreach (ActiveElement ae in es)
            {
                str += ae.ToString();
                if (str.Length >= 1)
                {
                    str += '\t';
                }
            }
            char[] ch = new char[] { '\t' };
            if (str.Length >= 1)
            {
                str = str.TrimEnd(ch);
                dataObj.SetText(str);
            }
            List<IDataLayer> dataList = new List<IDataLayer>();
            RectangleF region = new RectangleF();
            foreach (ActiveElement ae in es)
            {
                IWorkLayer wlayer = ae as IWorkLayer;
                if (wlayer != null)
                {
                    // A clone is placed on the clipboard, so later edits to the element do not
                    // change what gets pasted.
                    IDataLayer datalayer = wlayer.DataLayer.Clone() as IDataLayer;
                    if (datalayer != null)
                    {
                        dataList.Add(datalayer);
                    }
                }
                if (region.IsEmpty)
                {
                    // Each element's region is merged into one box. Example: regions from 0 to 10
                    // and from 20 to 30 give a box from 0 to 30.
                    region = ae.Region;
                }
                else
                {
                    region = System.Drawing.RectangleF.Union(region, ae.Region);
                }
            }
            if (dataList.Count >= 1)
            {
                // SetData without a format name stores the list under its own type name, which is
                // the format that GetElementsFromDataObject, CheckOperateState and the Paste
                // notices look up with typeof(List<IDataLayer>).
                dataObj.SetData(dataList);
            }
            if (!region.IsEmpty)
            {
                // The image is scaled by 3.7 pixels per unit of the region. Example: a 50 by 30
                // region gives a 185 by 111 bitmap.
                Bitmap bitmap = new Bitmap((int)(region.Width * 3.7f), (int)(region.Height * 3.7f));
                // Only the Graphics is disposed here; the bitmap is handed to the data object
                // below.
                using (Graphics newWrap = Graphics.FromImage(bitmap))
                {
                    // The page unit matches this band's, so the elements draw at the same scale
                    // they have on screen.
                    newWrap.PageUnit = this.GraphicsUnit;
                    // Shifts the drawing so the region's top-left corner lands at the bitmap
                    // origin.
                    newWrap.TranslateTransform(-region.X, -region.Y);
                    // The background is cleared with this band's background colour before the
                    // elements are drawn on it.
                    newWrap.Clear(this.BackgroundColor);
                    DrawGraphics newGraph = new DrawGraphics(newWrap, region);
                    // The Image target makes each element draw as it does for image output, not as
                    // on screen with handles.
                    newGraph.DrawTarget = DrawTarget.Image;
                    foreach (ActiveElement ae in es)
                    {
                        ae.Display(newGraph);
                    }
                }
                dataObj.SetImage(bitmap);
            }
            return dataObj;
        }

        /// <summary>
        /// 将指定元素集内的元素设置到前端
        /// </summary>
        /// <param name="es">指定的元素集</param>
        public void SetElementTopLayer(IEnumerable<ActiveElement> es)
        {
            foreach (ActiveElement ae in es)
            {
                // Elements that are not in this band are skipped. Removing and re-adding raises
                // RemovedElement and AddedElement, which move the child's data layer to the end of
                // the data-layer list as well.
                if (base.Elements.Contains(ae))
                {
                    base.RemoveElement(ae);
                    base.AddElement(ae);
                    // A region refresh is raised for each moved element so its area is redrawn in
                    // the new order.
                    this.OnElementChanged(new RegionRefreshEventArgs(ae, ae.Region));
                }
            }
        }

        /// <summary>
        /// 将指定元素集内的元素设置到后端
        /// </summary>
        /// <param name="es">指定的元素集</param>
        public void SetElementBottomLayer(IEnumerable<ActiveElement> es)
        {
            foreach (ActiveElement ae in es)
            {
                if (base.Elements.Contains(ae))
                {
                    // Inserting at index 0 raises InsertedElement, which places the child's data
                    // layer at index 0 too, so both lists change the same way.
                    base.RemoveElement(ae);
                    base.InsertElement(0, ae);
                    this.OnElementChanged(new RegionRefreshEventArgs(ae, ae.Region));
                }
            }
        }

        /// <summary>
        /// 从DataObject中获取一个元素集
        /// </summary>
        /// <param name="data">指定的数据对象</param>
        protected IList<ActiveElement> GetElementsFromDataObject(IDataObject data)
        {
            // Returns null when the payload has no element list, which OnDragEnter and Paste read
            // as not element data.
            List<IDataLayer> dataList = data.GetData(typeof(List<IDataLayer>)) as List<IDataLayer>;
            if (dataList != null)
            {
                List<ActiveElement> aes = new List<ActiveElement>();
                foreach (IDataLayer tempData in dataList)
                {
                    IWorkLayer wlayer = DataLayerToWorkLayer(tempData);
                    ActiveElement ae = wlayer as ActiveElement;
                    if (ae != null)
                    {
                        // Each new work layer is given a data layer from the payload as it is and
                        // rebuilds itself from it.
                        wlayer.DataLayer = tempData;
                        wlayer.ConstructWorkLayer();
                    }
                    if (ae != null)
                    {
                        aes.Add(ae);
                    }
                }
                return aes;
            }
            return null;
        }

        /// <summary>
        /// 剪切所选择的元素
        /// </summary>
        public void Cut()
        {
            // Nothing is cut while a child is being edited in place, so key commands go to that
            // child instead.
            if (InsideEditingElement != null && InsideEditingElement.IsInsideEditing)
            {
                return;
            }
            if (this.DataLayer == null) return;
            IDataObject dataObj = this.SetElementsToDataObject(this.SelectedElementsCollection);
            if (dataObj != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_CutSelectedElements, UndoMode.Group));
                Clipboard.SetDataObject(dataObj);
                // Removing the elements raises RemovedElement for each one, which removes their
                // data layers inside this same undo group.
                this.RemoveElements(this.SelectedElementsCollection);
                // Cut and Copy reset the paste cascade, so the first paste after them lands one
                // offset away from the source.
                pasteSize = new LengthSize(offset, offset);
                if (Clipboard.GetDataObject().GetDataPresent(typeof(List<IDataLayer>)))
                {
                    // Whenever the clipboard now holds an element list, Paste is reported as
                    // available.
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Paste", true, OperateType.Property)));
                }
                this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_CutSelectedElements, UndoMode.Group));
            }
        }


        /// <summary>
        /// 复制所选择的元素
        /// </summary>
        public void Copy()
        {
            //防止代码执行非可编辑状态
            if (InsideEditingElement != null && InsideEditingElement.IsInsideEditing)
            {
                return;
            }
            if (this.DataLayer == null) return;
            ElementCollection temp = new ElementCollection();
            foreach (ActiveElement ae in this.SelectedElementsCollection)
            {
                // Locked elements are left out of the copy; if every selected element is locked,
                // nothing is copied.
                if (!ae.IsLocked)
                {
                    temp.Add(ae);
                }
            }
            if (temp.Count >= 1)
            {
                IDataObject dataObj = this.SetElementsToDataObject(temp);
                if (dataObj != null)
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_CopySelectedElements, UndoMode.Group));
                    Clipboard.SetDataObject(dataObj);
                    pasteSize = new LengthSize(offset, offset);
                    if (Clipboard.GetDataObject().GetDataPresent(typeof(List<IDataLayer>)))
                    {
                        this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Paste", true, OperateType.Property)));
                    }
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_CopySelectedElements, UndoMode.Group));
                }
            }
        }

        /// <summary>
        /// 将指定元素后置一层
        /// </summary>
        /// <param name="e">指定元素</param>
        public void SetElementLastLayer(ActiveElement e)
        {
            // Moves one element one place toward the end of the list.
            int index = base.Elements.IndexOf(e);
            // This also covers an element that is not in the collection, because IndexOf returns
            // -1 and the Contains check below then fails.
            if (index >= base.Elements.Count - 1)
            {
                return;
            }
            if (base.Elements.Contains(e))
            {
                base.RemoveElement(e);
                // After the removal the collection is one shorter. If the element was second to
                // last, index now equals the last slot, so it is appended at the end instead of
                // inserted.
                if (index == base.Elements.Count - 1)
                {
                    base.AddElement(e);
                }
                else
                {
                    // Example: elements A, B, C, D with B at index 1. After removal the list is A,
                    // C, D; index 1 is not the last slot, so B goes back in at 2, giving A, C, B,
                    // D.
                    base.InsertElement(index + 1, e);
                }
                this.OnElementChanged(new RegionRefreshEventArgs(e, e.Region));
            }
        }

        /// <summary>
        /// 将指定元素前置一层
        /// </summary>
        /// <param name="e">指定元素</param>
        public void SetElementNextLayer(ActiveElement e)
        {
            // Moves one element one place toward the start of the list.
            int index = base.Elements.IndexOf(e);
            // Returns when the element is already at the bottom, or is absent (IndexOf gives -1).
            if (index <= 0)
            {
                return;
            }
            if (base.Elements.Contains(e))
            {
                base.RemoveElement(e);
                // Example: elements A, B, C with C at index 2. After removal the list is A, B, and
                // C goes in at 1, giving A, C, B.
                base.InsertElement(index - 1, e);
                this.OnElementChanged(new RegionRefreshEventArgs(e, e.Region));
            }
        }

        /// <summary>
        /// 粘贴剪切板元素到指定的容器里
        /// </summary>
        public void Paste()
        {
            //防止代码执行非可编辑状态
            if (InsideEditingElement != null && InsideEditingElement.IsInsideEditing)
            {
                return;
            }
            if (this.DataLayer == null) return;
            // The clipboard is read fresh on each paste, so pasting works with whatever element
            // list is there, from this band or another.
            IDataObject data = System.Windows.Forms.Clipboard.GetDataObject();
            IList<ActiveElement> pasteElements = GetElementsFromDataObject(data);
            if (pasteElements != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_PasteSelectedElements, UndoMode.Group));
                // The earlier selection is cleared; the pasted elements are added without being
                // selected here.
                this.ClearSelectedElements();

                foreach (ActiveElement ae in pasteElements)
                {
                    // The element is added before it is moved, so its added event and its move
                    // both happen inside this paste's undo group.
                    base.AddElement(ae);
                    // Each paste is offset by pasteSize from where the source element sat, so
                    // repeated pastes do not stack exactly on top of each other.
                    ae.Location = new LengthPoint(ae.Location.X + pasteSize.Width, ae.Location.Y + pasteSize.Height);
                }

                // The offset grows by `offset` each paste. Example: with offset 2 the offsets run
                // 2, 4, 6 and so on.
                pasteSize = new LengthSize(pasteSize.Width + offset, pasteSize.Height + offset);
                // Height wraps back to `offset` once it reaches 50.
                if (pasteSize.Height >= 50)
                {
                    // Example: after a Copy, the 24th paste leaves the size at 50 by 50. Height
                    // wraps to 2 and width to verPoint 4, so the 25th paste is offset by 4 across
                    // and 2 down.
                    pasteSize.Height = offset;
                }
                // Width, once it reaches 50, restarts from verPoint, which grows by `offset` each
                // time, so each new cascade starts a little further right.
                if (pasteSize.Width >= 50)
                {
                    verPoint += offset;
                    pasteSize.Width = verPoint;
                }
                this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_PasteSelectedElements, UndoMode.Group));
            }
        }

        [Browsable(false)]
        public override RectangleF Region
        {
            get
            {
                // Left empty when the band has no children, so only the band's own region is
                // returned.
                RectangleF addToRect = new RectangleF();

                // The bounds include every child plus the band itself, since children can extend
                // beyond it.
                if (this.Elements.Count >= 1)
                {
                    // The first child seeds the union, and the loop then merges all children, the
                    // first included, which does not change the result.
                    addToRect = ((VisualBase)this.Elements[0]).Region;

                    foreach (ActiveElement se in this.Elements)
                    {
                        addToRect = RectangleF.Union(addToRect, se.Region);
                    }
                }
                RectangleF rect = base.Region;
                if (!addToRect.IsEmpty)
                {
                    return RectangleF.Union(addToRect, rect);
                }
                else
                {
                    return rect;
                }
            }
        }

        public override OperateInfo CheckOperateState(OperateInfo operate)
        {
            // Each case fills in Classified, Effective and Done for one command. Cases that break
            // early return the query unchanged, with Done not set.
            switch (operate.Command)
            {
                case "Cut":
                    // Cut and Copy are effective whenever anything is selected; locked elements
                    // are counted here, even though Copy later skips them.
                    if (this.SelectedElementsCollection.Count >= 1)
                    {
                        operate.Classified = OperateType.Property;
                        operate.Effective = true;
                        operate.Done = true;
                    }
                    else
                    {
                        operate.Classified = OperateType.Property;
                        operate.Effective = false;
                        operate.Done = true;
                    }
                    break;
                case "Copy":
                    if (this.SelectedElementsCollection.Count >= 1)
                    {
                        operate.Classified = OperateType.Property;
                        operate.Effective = true;
                        operate.Done = true;
                    }
                    else
                    {
                        operate.Classified = OperateType.Property;
                        operate.Effective = false;
                        operate.Done = true;
                    }
                    break;
                case "Paste":
                    // Paste is effective only while the clipboard holds an element list in the
                    // format SetElementsToDataObject writes.
                    if (Clipboard.GetDataObject().GetDataPresent(typeof(List<IDataLayer>)))
                    {
                        operate.Classified = OperateType.Property;
                        operate.Effective = true;
                        operate.Done = true;
                    }
                    else
                    {
                        operate.Classified = OperateType.Property;
                        operate.Effective = false;
                        operate.Done = true;
                    }
                    break;
                case "LeftAlignment":
                    // Alignment and sizing need at least two selected elements, the same test
                    // OnSelectedElementsChanged uses for the same commands.
                    if (this.SelectedElements.Count < 2)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "RightAlignment":
                    if (this.SelectedElements.Count < 2)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "TopAlignment":
                    if (this.SelectedElements.Count < 2)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "BottomAlignment":
                    if (this.SelectedElements.Count < 2)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "VerticalCenterAlignment":
                    if (this.SelectedElements.Count < 2)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "HorizontalCenterAlignment":
                    if (this.SelectedElements.Count < 2)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "SetLastLayer":
                    // Layer commands need at least one element that is not selected.
                    if (this.SelectedElements.Count < 1 || this.Elements.Count < this.SelectedElements.Count + 1)
                    {
                        // Example: three elements with all three selected gives 3 < 4, so the
                        // query is returned unchanged and the command is not effective.
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "SetNextLayer":
                    if (this.SelectedElements.Count < 1 || this.Elements.Count < this.SelectedElements.Count + 1)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "SetTopLayer":
                    if (this.SelectedElements.Count < 1 || this.Elements.Count < this.SelectedElements.Count + 1)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "SetBottomLayer":
                    if (this.SelectedElements.Count < 1 || this.Elements.Count < this.SelectedElements.Count + 1)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "SameWidth":
                    if (this.SelectedElements.Count < 2)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "SameHeight":
                    if (this.SelectedElements.Count < 2)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "SameWidthAndHeight":
                    if (this.SelectedElements.Count < 2)
                    {
                        break;
                    }
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    operate.Done = true;
                    break;
                case "SetFrame":
                    // A TextLinks is checked before Text, and its frame is returned; the Effective
                    // flag is left as it was.
                    TextLinks links1 = this.SelectedElement as TextLinks;
                    if (links1 != null)
                    {
                        operate.Classified = OperateType.Property;
                        operate.Parameter = links1.SideFrame;
                        break;
                    }
                    Fennerel.Visual.Elements.Text text = this.SelectedElement as Fennerel.Visual.Elements.Text;
                    if (text != null)
                    {
                        operate.Classified = OperateType.Property;
                        operate.Parameter = text.SideFrame;
                    }
                    break;
                case "SetForeColor":
                    operate.Classified = OperateType.Property;
                    if (this.SelectedElements.Count == 1)
                    {
                        Shape shapeElement = this.SelectedElement as Shape;
                        if (shapeElement != null)
                        {
                            operate.Parameter = shapeElement.StrokeColor;
                        }
                        else if (this.SelectedElement != null)
                        {
                            operate.Parameter = this.SelectedElement.ForegroundColor;
                        }
                        break;
                    }
                    else
                    {
                        // With more than one element selected the query returns null instead of a
                        // result.
                        operate = null;
                    }
                    break;
                case "SetFillColor":
                    operate.Classified = OperateType.Property;
                    if (this.SelectedElements.Count == 1)
                    {
                        Shape s = this.SelectedElement as Shape;
                        if (s != null)
                        {
                            operate.Parameter = s.FillColor;
                        }
                        else if (this.SelectedElement != null)
                        {
                            operate.Parameter = this.SelectedElement.BackgroundColor;
                        }
                        break;
                    }
                    else
                    {
                        operate = null;
                    }
                    break;
                case "SetFontColor":
                    operate.Classified = OperateType.Property;
                    // With other than one element selected, only Classified is set and the query
                    // is returned with no colour.
                    if (this.SelectedElements.Count == 1)
                    {
                        DataElement de = SelectedElement as DataElement;
                        if (de != null)
                        {
                            operate.Parameter = de.FontColor;
                        }
                        else
                        {
                            // A single selected element that is not a DataElement gives null, the
                            // same as the multi-selection cases above.
                            operate = null;
                        }
                    }
                    break;
                case "Delete":
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    break;
                case "Text":
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    break;
                case "Section":
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    break;
                case "Polyline":
                    operate.Classified = OperateType.Property;
                    operate.Effective = true;
                    break;
                case "PreviewImage":
                    // The preview bitmap uses 3.8 pixels per millimetre plus a 2-pixel margin.
                    Bitmap bitmap = new Bitmap((int)(this.Region.Width * 3.8f) + 2, (int)(this.Region.Height * 3.8f) + 2);
                    if (bitmap != null)
                    {
                        using (Graphics graphic = Graphics.FromImage(bitmap))
                        {
                            graphic.PageUnit = GraphicsUnit.Millimeter;
                            // The band draws itself into the bitmap in millimetres, and the bitmap
                            // goes back as the query parameter.
                            this.Display(new DrawGraphics(graphic, this.Region));
                        }
                        operate.Parameter = bitmap;
                    }
                    break;
                case "BackgroundNotPrint":
                    // The answer comes back in Effective, the same field SendCommand reads to set
                    // the flag.
                    operate.Effective = this.BackgroundNotPrint;
                    break;
                default:
                    // The base's return value is not used; only changes it makes to operate itself
                    // are returned.
                    base.CheckOperateState(operate);
                    break;
            }
            return operate;
        }

        protected override void OnSelectedElementsChanged(EventArgs e)
        {
            // Sends an enabled or disabled state for each selection-dependent command, so toolbar
            // state follows the selection; the tests should stay in step with CheckOperateState.
            if (this.SelectedElementsCollection.Count >= 1)
            {
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Cut", true, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Copy", true, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetForeColor", true, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFillColor", true, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFontColor", true, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Lock", true, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Unlock", true, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetToForeground", true, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetToBackground", true, OperateType.Property)));
                // The layer commands need at least one element left unselected. Example: five
                // elements with two selected gives 3, so all four are enabled.
                if (this.Elements.Count - this.SelectedElementsCollection.Count >= 1)
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetTopLayer", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetBottomLayer", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetNextLayer", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetLastLayer", true, OperateType.Property)));
                }
                else
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetTopLayer", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetBottomLayer", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetNextLayer", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetLastLayer", false, OperateType.Property)));
                }

                // Column commands are only for a TextLinks selection, and the frame command for
                // Text or TextLinks.
                if (this.SelectedElement is TextLinks)
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("InsertColumn", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RemoveColumn", true, OperateType.Property)));
                }
                else
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("InsertColumn", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RemoveColumn", false, OperateType.Property)));
                }

                if (this.SelectedElement is Fennerel.Visual.Elements.Text || this.SelectedElement is TextLinks)
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFrame", true, OperateType.Property)));
                }
                else
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFrame", false, OperateType.Property)));
                }

                // Two or more selected elements enable every alignment and same-size command;
                // fewer disable them all.
                if (this.SelectedElementsCollection.Count >= 2)
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("LeftAlignment", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RightAlignment", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("TopAlignment", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BottomAlignment", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalCenterAlignment", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalCenterAlignment", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameHeight", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidth", true, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidthAndHeight", true, OperateType.Property)));
                }
                else
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("LeftAlignment", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RightAlignment", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("TopAlignment", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BottomAlignment", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalCenterAlignment", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalCenterAlignment", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameHeight", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidth", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidthAndHeight", false, OperateType.Property)));
                }
            }
            else
            {
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Cut", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Copy", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("LeftAlignment", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RightAlignment", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("TopAlignment", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BottomAlignment", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("HorizontalCenterAlignment", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("VerticalCenterAlignment", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameHeight", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidth", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SameWidthAndHeight", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetTopLayer", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetBottomLayer", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetNextLayer", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetLastLayer", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetTopLayer", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetToForeground", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetToBackground", false, OperateType.Property)));
                // With nothing selected, the column and frame commands are disabled only when the
                // selected element is not of the type that uses them.
                if (!(this.SelectedElement is TextLinks))
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("InsertColumn", false, OperateType.Property)));
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("RemoveColumn", false, OperateType.Property)));
                }

                if (!(this.SelectedElement is Fennerel.Visual.Elements.Text) && !(this.SelectedElement is TextLinks))
                {
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFrame", false, OperateType.Property)));
                }
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetForeColor", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFillColor", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFontColor", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Lock", false, OperateType.Property)));
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Unlock", false, OperateType.Property)));
            }
            // The base handling runs after every state notice, and listeners of
            // PropertyEditingObjectsChanged are told last.
            base.OnSelectedElementsChanged(e);
            OnPropertyEditingObjectsChanged(e);
        }

        /// <summary>
        /// The field behind the event is not serialized, so subscribers are not saved with this
        /// serializable band.
        /// </summary>
        [field: NonSerialized]
        public event  EventHandler PropertyEditingObjectsChanged;

        protected void OnPropertyEditingObjectsChanged(EventArgs e)
        {
            if (this.PropertyEditingObjectsChanged != null)
            {
                this.PropertyEditingObjectsChanged(this,e);
            }                
        }

        public override void SendOperate(OperateInfo e)
        {
            // Switches on Code, not Command. Each known drawing tool gets its cursor and, except
            // Delete, the work-layer type to create; any other code passes to the base unchanged.
            switch (e.Code)
            {
                case "Delete":// TIP:擦除
                    e.Cursor = cursorDelete;
                    break;
                case "Text":
                    e.Cursor = cursorText;
                    e.ClassType = typeof(TextWorkLayer);
                    break;
                case "Section":
                    e.Cursor = cursorSection;
                    e.ClassType = typeof(SectionWorkLayer);
                    break;
                case "Circle":// TIP:圆
                    e.Cursor = cursorCircle;
                    e.ClassType = typeof(CircleWorkLayer);
                    break;
                case "Ellipse":// TIP:椭圆
                    e.Cursor = cursorEllipse;
                    e.ClassType = typeof(EllipseWorkLayer);
                    break;
                case "Rectangle":// TIP:矩形
                    e.Cursor = cursorRectangle;
                    e.ClassType = typeof(RectangleWorkLayer);
                    break;
                case "EquilateralTriangle":// TIP:等边三角形
                    e.Cursor = cursorEquilateralTriangle;
                    e.ClassType = typeof(EquilateralTriangleWorkLayer);
                    break;
                case "RightAngledTriangle":
                    e.Cursor = cursorRightAngledTriangle;
                    e.ClassType = typeof(RightAngledTriangleWorkLayer);
                    break;
                case "IsocelesTriangle":
                    e.Cursor = cursorIsocelesTriangle;
                    e.ClassType = typeof(IsocelesTriangleWorkLayer);
                    break;
                case "Polyline":
                    e.Cursor = cursorPolyline;
                    e.ClassType = typeof(PolylineWorkLayer);
                    break;
                case "Curve":
                    e.Cursor = cursorCurve;
                    e.ClassType = typeof(CurveWorkLayer);
                    break;
                case "InerraticPolygon":
                    e.Cursor = cursorInerraticPolygon;
                    e.ClassType = typeof(PolygonWorkLayer);
                    break;
                case "Picture":
                    e.Cursor = cursorPicture;
                    e.ClassType = typeof(PictureWorkLayer);
                    break;
                case "Diamond":
                    e.Cursor = cursorDiamond;
                    e.ClassType = typeof(DiamondWorkLayer);
                    break;
                case "TextLinks":
                    e.Cursor = cursorTextLinks;
                    e.ClassType = typeof(TextLinksWorkLayer);
                    break;
                case "AutoText":
                    e.Cursor = cursorAutoText;
                    e.ClassType = typeof(AutoTextWorkLayer);
                    break;
                default:
                    break;
            }
            base.SendOperate(e);
        }

        public override void SendCommand(OperateInfo e)
        {
            // Every layout and layer command below is wrapped in its own Normal undo pair on the
            // data layer. The colour, lock, background and column commands open no undo group
            // here.
            string cmd = e.Command;
            switch (cmd)
            {
                case "Cut":
                    this.Cut();
                    break;
                case "Copy":
                    this.Copy();
                    break;
                case "Paste":
                    this.Paste();
                    break;
                case "LeftAlignment":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_LeftAlignmentElements, UndoMode.Normal));
                    base.LeftAlignmentElements(this.SelectedElements);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_LeftAlignmentElements, UndoMode.Normal));
                    break;
                case "RightAlignment":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_RightAlignmentElements, UndoMode.Normal));
                    base.RightAlignmentElements(this.SelectedElements);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_RightAlignmentElements, UndoMode.Normal));
                    break;
                case "TopAlignment":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_TopAlignmentElements, UndoMode.Normal));
                    base.TopAlignmentElements(this.SelectedElements);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_TopAlignmentElements, UndoMode.Normal));
                    break;
                case "BottomAlignment":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_BottomAlignmentElements, UndoMode.Normal));
                    base.BottomAlignmentElements(this.SelectedElements);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_BottomAlignmentElements, UndoMode.Normal));
                    break;
                case "VerticalCenterAlignment":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_VerticalCenterAlignmentElements, UndoMode.Normal));
                    base.VerticalCenterAlignmentElements(this.SelectedElements);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_VerticalCenterAlignmentElements, UndoMode.Normal));
                    break;
                case "HorizontalCenterAlignment":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_HorizontalCenterAlignmentElements, UndoMode.Normal));
                    base.HorizontalCenterAlignmentElements(this.SelectedElements);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_HorizontalCenterAlignmentElements, UndoMode.Normal));
                    break;
                case "SetTopLayer":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_SetTop, UndoMode.Normal));
                    // The selection is copied to an array first, because SetElementTopLayer
                    // removes and re-adds elements, which could change the live selection while it
                    // is being walked.
                    ActiveElement[] setTop = new ActiveElement[base.SelectedElements.Count];
                    base.SelectedElements.CopyTo(setTop, 0);
                    // Each element goes to the end in turn, so elements keep their relative order
                    // among those moved.
                    this.SetElementTopLayer(setTop);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_SetTop, UndoMode.Normal));
                    break;
                case "SetBottomLayer":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_SetBottom, UndoMode.Normal));
                    // Copied for the same reason as in SetTopLayer.
                    ActiveElement[] setbottom = new ActiveElement[base.SelectedElements.Count];
                    base.SelectedElements.CopyTo(setbottom, 0);
                    // Each element is inserted at index 0 in turn, so the last selected element
                    // ends up bottom-most.
                    this.SetElementBottomLayer(setbottom);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_SetBottom, UndoMode.Normal));

                    break;
                case "SetLastLayer":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_SetLastLayer, UndoMode.Normal));
                    // Only the primary selected element moves one place, even with several
                    // selected.
                    this.SetElementLastLayer(this.SelectedElement);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_SetLastLayer, UndoMode.Normal));
                    break;
                case "SetNextLayer":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_SetNextLayer, UndoMode.Normal));
                    this.SetElementNextLayer(this.SelectedElement);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_SetNextLayer, UndoMode.Normal));
                    break;
                case "SameHeight":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameHeight, UndoMode.Normal));
                    base.ElementsSameHeight(this.SelectedElements);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameHeight, UndoMode.Normal));
                    break;
                case "SameWidth":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameWidth, UndoMode.Normal));
                    base.ElementsSameWidth(this.SelectedElements);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameWidth, UndoMode.Normal));
                    break;
                case "SameWidthAndHeight":
                    this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameWidthAndHeight, UndoMode.Normal));
                    base.ElementsSameWidthAndHeight(this.SelectedElements);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.VisualContainer_ElementsSameWidthAndHeight, UndoMode.Normal));
                    break;
                case "SetFrame":
                    SideFrame stemp = e.Parameter as SideFrame;
                    if (stemp == null)
                    {
                        break;
                    }
                    TextLinksWorkLayer links = this.SelectedElement as TextLinksWorkLayer;
                    if (links != null)
                    {
                        // A TextLinksWorkLayer applies the frame through HandSideFrame; a plain
                        // Text is given the frame directly below.
                        links.HandSideFrame(stemp);
                        break;
                    }
                    Fennerel.Visual.Elements.Text text = this.SelectedElement as Fennerel.Visual.Elements.Text;
                    if (text != null)
                    {
                        text.SideFrame = stemp;
                    }
                    break;
                case "InsertColumn":
                    TextLinks links1 = this.SelectedElement as TextLinks;
                    if (links1 == null) break;
                    // The new cell is aligned right horizontally and bottom vertically.
                    CellWorkLayer cell1 = new CellWorkLayer(20);
                    AlignmentFormat format = new AlignmentFormat();
                    format.Horizontal = Fennerel.Forms.Drawing.HorizontalAlignment.Right;
                    format.Vertical = Fennerel.Forms.Drawing.VerticalAlignment.Bottom;
                    cell1.Format = format;
                    // The new cell is appended when nothing is selected or the last cell is
                    // selected. Otherwise it goes in before the first selected cell.
                    if (links1.SelectedCells.Count <= 0 || (links1.SelectedCells.Count >= 1 && links1.Cells.IndexOf(links1.SelectedCells[0]) == links1.Cells.Count - 1))
                    {
                        links1.Cells.Add(cell1);
                    }
                    else
                    {
                        // Example: cells c0, c1, c2 with c1 selected first puts the new cell at
                        // index 1, before c1.
                        links1.Cells.Insert(links1.Cells.IndexOf(links1.SelectedCells[0]), cell1);
                    }
                    break;
                case "RemoveColumn":
                    TextLinks links2 = this.SelectedElement as TextLinks;
                    // At least one column is always kept. Selected cells are removed from the end
                    // so earlier indices stay valid.
                    if (links2 == null || links2.Cells.Count < 2) break;
                    for (int i = links2.SelectedCells.Count - 1; i >= 0; i--)
                    {
                        links2.Cells.RemoveAt(links2.Cells.IndexOf(links2.SelectedCells[i]));
                    }
                    break;
                case "SetForeColor":
                    foreach (ActiveElement ae in this.SelectedElements)
                    {
                        // Every selected element gets the colour as its foreground colour, and
                        // shapes also take it as their stroke colour.
                        ae.ForegroundColor = (Color)e.Parameter;
                        Shape s = ae as Shape;
                        if (s != null)
                        {
                            s.StrokeColor = (Color)e.Parameter;
                        }
                    }
                    break;
                case "SetFillColor":
                    foreach (ActiveElement ae in this.SelectedElements)
                    {
                        // Every selected element gets the colour as its background colour, and
                        // shapes also take it as their fill colour.
                        ae.BackgroundColor = (Color)e.Parameter;
                        Shape s = ae as Shape;
                        if (s != null)
                        {
                            s.FillColor = (Color)e.Parameter;
                        }
                    }
                    break;
                case "SetFontColor":
                    foreach (ActiveElement ae in this.SelectedElements)
                    {
                        // Only DataElement children have a font colour; other selected elements
                        // are left as they are.
                        DataElement de = ae as DataElement;
                        if (de != null)
                        {
                            de.FontColor = (Color)e.Parameter;
                        }
                    }
                    break;
                case "SelectAll":
                    // Refresh is paused so selecting each element does not raise a
                    // selection-changed notice per element; one notice is raised afterwards.
                    base.PauseRefreshSelectedElements = true;
                    foreach (ActiveElement ae in this.Elements)
                    {
                        // Elements that cannot be selected are skipped.
                        if (ae.CanBeSelected)
                        {
                            ae.IsSelected = true;
                        }
                    }
                    base.PauseRefreshSelectedElements = false;
                    this.OnSelectedElementsChanged(new EventArgs());
                    break;
                case "Lock":
                    foreach (ActiveElement ae in this.SelectedElements)
                    {
                        // Locked elements keep taking part in selection, but the mouse handlers
                        // above stop them from being moved or edited.
                        ae.IsLocked = true;
                    }
                    break;
                case "Unlock":
                    foreach (ActiveElement ae in this.SelectedElements)
                    {
                        ae.IsLocked = false;
                    }
                    break;
                case "BackgroundNotPrint":
                    // The new value is read from the command's Effective flag.
                    BackgroundNotPrint = e.Effective;
                    break;
                case "SetToBackground":
                    foreach (ActiveElement ae in this.SelectedElements)
                    {
                        ae.IsBackground = true;
                    }
                    break;
                case "SetToForeground":
                    foreach (ActiveElement ae in this.SelectedElements)
                    {
                        ae.IsBackground = false;
                    }
                    break;
                default:
                    base.SendCommand(e);
                    break;
            }
        }

        /// <summary>
        /// The source's row count is used when it exists; otherwise the largest valid data count
        /// among the children.
        /// </summary>
        int CheckDataCount()
        {
            int dataCount = 0;
            if (!string.IsNullOrEmpty(this.MainDataSource))
            {
                DataSource dataSourceTemp = this.Container.DataSourceContainer.DataSources[this.MainDataSource];
                if (dataSourceTemp != null)
                {
                    return dataSourceTemp.Count;
                }
            }
            foreach (ActiveElement ae in this.Elements)
            {
                DataElement da = ae as DataElement;
                if (da != null && da.FillDataValid && da.DataCount > dataCount)
                {
                    dataCount = da.DataCount;
                }
            }
            return dataCount;
        }

        protected override void OnDragDrop(DragMouseEventArgs e)
        {
            // The graphics are adjusted first, so element positions and the base drop handling use
            // this band's units.
            ReadjustGraphics(e.DrawGraphics);
            if (this.DragElements != null)
            {
                // The receiving band selects itself before the dropped elements are added to it.
                this.IsSelected = true;
                foreach (ActiveElement ae in this.DragElements)
                {
                    // A dragged DetailWorkLayer is not added to another band, so bands never nest.
                    if (!(ae is DetailContainer))
                    {
                        // AddElement raises AddedElement, which builds each dropped element's data
                        // layer and adds it to this band's data layer.
                        this.AddElement(ae);
                        // Setting false then true makes sure the change events fire even if the
                        // flag was already true.
                        ae.IsFocal = false;
                        ae.IsFocal = true;
                        ae.IsSelected = false;
                        ae.IsSelected = true;
                        // This checks the element under the pointer (curDragElementIndex), not the
                        // loop element. A picture that has no bound data asks for a file.
                        MetafileWorkLayer m = DragElements[curDragElementIndex] as MetafileWorkLayer;
                        if (m != null && !m.FillDataValid)
                        {
                            m.BrowseImageFile();
                        }
                        PictureWorkLayer p = DragElements[curDragElementIndex] as PictureWorkLayer;
                        if (p != null && !p.FillDataValid)
                        {
                            p.BrowseImageFile();
                        }
                    }
                }

                // Clearing the list ends the drag preview, so later drag-over and drawing no
                // longer use these elements.
                this.DragElements = null;
                e.Cursor = Cursors.SizeAll;
            }
            base.OnDragDrop(e);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            // Elements built in OnDragEnter are dropped without being added, so leaving the band
            // leaves it unchanged.
            this.DragElements = null;
            base.OnDragLeave(e);
        }

        protected override void OnDragOver(DragMouseEventArgs e)
        {
            ReadjustGraphics(e.DrawGraphics);
            if (this.DragElements != null && this.DragElements.Count >= 1)
            {
                Dot2D newLocation = new Dot2D(e.GSPoint);
                // The element is placed so the pointer keeps the grab offset recorded at drag
                // start, trimmed to the default precision.
                newLocation.X = ValueTransform.DecimalTrim(newLocation.X - offsetSize.Width, ActiveElement.DefaultPrecision);
                newLocation.Y = ValueTransform.DecimalTrim(newLocation.Y - offsetSize.Height, ActiveElement.DefaultPrecision);
                // Only the element under the pointer is moved here.
                ActiveElement ae = DragElements[curDragElementIndex];
                // Move gets the new location and the shift from the current location as a delta,
                // so the element is moved by the amount the pointer moved.
                ae.Move(new ElementOperateArgs(ae, ElementOperateType.Move, newLocation, 1, 1, newLocation - new Dot2D(ae.Location), 1, 0, ae.IsChainReaction));
                e.Cursor = Cursors.SizeAll;
            }
            base.OnDragOver(e);
        }

        public override void Display(DrawGraphics ds)
        {
            try
            {
                // Print, preview, display and image all call the base Display; any other draw
                // target draws nothing.
                switch (ds.DrawTarget)
                {
                    case DrawTarget.Print:
                    case DrawTarget.PrintPreview:
                        base.Display(ds);
                        break;
                    case DrawTarget.Display:
                    case DrawTarget.Image:
                        base.Display(ds);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any drawing error is shown in a message box instead of escaping the paint or
                // print path.
                MessageBox.Show(ex.Message);
            }
        }

        public override void PreparePrint(PrintArgs e)
        {
            // Only real printing announces BeginPrint, with the band's source name; previews do
            // not.
            if (e.PrintAction == System.Drawing.Printing.PrintAction.PrintToPrinter)
            {
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("BeginPrint", this.MainDataSource, OperateType.Property)));
            }
        }

        protected internal virtual void PreparePrintDataRecord()
        {
            // This must run before each print, so printing starts at record 0 and the copy count
            // is read again.
            this.DataIndex = 0;
            printTimes = 0;
        }

        public override void PostPrint(PrintArgs e)
        {
            // Only real printing announces EndPrint with the source name, matching PreparePrint.
            if (e.PrintAction == System.Drawing.Printing.PrintAction.PrintToPrinter)
            {
                this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("EndPrint", this.MainDataSource, OperateType.Property)));
            }
        }

        /// <summary>
        /// Cursors are static and built once from resources, so all instances share them.
        /// </summary>
        [NonSerialized]
        static Cursor cursorDelete = new Cursor(new System.IO.MemoryStream(Properties.Resources.Delete));
        [NonSerialized]
        static Cursor cursorText = new Cursor(new System.IO.MemoryStream(Properties.Resources.Text));
        [NonSerialized]
        static Cursor cursorSection = new Cursor(new System.IO.MemoryStream(Properties.Resources.Section));
        [NonSerialized]
        static Cursor cursorCircle = new Cursor(new System.IO.MemoryStream(Properties.Resources.Circle));
        [NonSerialized]
        static Cursor cursorEllipse = new Cursor(new System.IO.MemoryStream(Properties.Resources.Ellipse));
        [NonSerialized]
        static Cursor cursorRectangle = new Cursor(new System.IO.MemoryStream(Properties.Resources.Rectangle));
        [NonSerialized]
        static Cursor cursorEquilateralTriangle = new Cursor(new System.IO.MemoryStream(Properties.Resources.EquilateralTriangle));
        [NonSerialized]
        static Cursor cursorRightAngledTriangle = new Cursor(new System.IO.MemoryStream(Properties.Resources.RightAngledTriangle));
        [NonSerialized]
        static Cursor cursorIsocelesTriangle = new Cursor(new System.IO.MemoryStream(Properties.Resources.IsocelesTriangle));
        [NonSerialized]
        static Cursor cursorPolyline = new Cursor(new System.IO.MemoryStream(Properties.Resources.Polyline));
        [NonSerialized]
        static Cursor cursorInerraticPolygon = new Cursor(new System.IO.MemoryStream(Properties.Resources.InerraticPolygon));
        [NonSerialized]
        static Cursor cursorPicture = new Cursor(new System.IO.MemoryStream(Properties.Resources.Picture));
        [NonSerialized]
        static Cursor cursorDiamond = new Cursor(new System.IO.MemoryStream(Properties.Resources.Diamond));
        [NonSerialized]
        static Cursor cursorTextLinks = new Cursor(new System.IO.MemoryStream(Properties.Resources.TextLinks));
        [NonSerialized]
        static Cursor cursorAutoText = new Cursor(new System.IO.MemoryStream(Properties.Resources.AutoText));
        [NonSerialized]
        static Cursor cursorCurve = new Cursor(new System.IO.MemoryStream(Properties.Resources.Curve));
    }
}
