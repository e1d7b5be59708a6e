/*
 * Keeps an on-screen text label element and a serializable TextDataLayer record in step with each
 * other, in both directions. Change events on the element run handlers that copy the changed value
 * into the record, and geometry and data-source writes are grouped into undo steps with
 * HandUndoBegin and HandUndoEnd. Going the other way, the record's PropertyReplaced and
 * SideFrames.IndexedReplaced events run handlers that push values back into the element.
 * BuildDataLayer copies the whole element into the record, and ConstructWorkLayer copies the whole
 * record into the element. Interactive operations open an undo step in OnOperateStart and close it
 * in OnOperateEnd, and the DataLayer setter moves every record-side subscription when the record
 * is replaced.
 */
namespace Fennerel.WorkLayers.Label
{
    using Fennerel;
    using Fennerel.Data;
    using Fennerel.DataLayers;
    using Fennerel.DataLayers.Lable;
    using Fennerel.Forms.Drawing;
    using Fennerel.Undo;
    using Fennerel.Visual;
    using Fennerel.Visual.Elements;
    using Fennerel.WorkLayers.Label.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Drawing comes from Text. Both the generic and the non-generic IWorkLayer are implemented,
    /// and the non-generic members are explicit and forward to the typed DataLayer and
    /// NewDataLayer.
    /// </summary>
    public class TextWorkLayer : Text, IWorkLayer<TextDataLayer>, IWorkLayer
    {
        /// <summary>
        /// The current record, or null. Write it only through the DataLayer property, because that
        /// setter detaches the DataSerializing, PropertyReplaced and SideFrames handlers from the
        /// old record and attaches them to the new one.
        /// </summary>
        private TextDataLayer _DataLayer;
        /// <summary>
        /// Backing field for IsConstructing. It starts false and is changed only by
        /// ConstructWorkLayer.
        /// </summary>
        private bool _IsConstructing;

        /// <summary>
        /// Both constructors build the record before hooking the change events. Each handler also
        /// checks for a null record.
        /// </summary>
        public TextWorkLayer(PointF location, bool bCreate) : base(location, bCreate)
        {
            // The record is created through the DataLayer setter, which also wires the record-side
            // handlers, and is filled from whatever state the base constructor left. The
            // element-side handlers below are attached only after this first full copy.
            this.BuildDataLayer();
            base.TextChanged += new EventHandler(this.WordText_TextChanged);
            base.FontChanged += new EventHandler(this.WorkText_FontChanged);
            base.FontColorChanged += new EventHandler(this.WorkText_FontColorChanged);
            base.IsSelectedChanged += new EventHandler(this.TextWorkLayer_IsSelectedChanged);
            base.IsBackgroundChanged += new EventHandler(this.TextWorkLayer_IsBackgroundChanged);
            base.DirectionVerticalChanged += new EventHandler(this.TextWorkLayer_DirectionVerticalChanged);
            base.FrameIsBackgroundChanged += new EventHandler(this.TextWorkLayer_FrameIsBackgroundChanged);
            base.SideFrameChanged += new EventHandler(this.TextWorkLayer_SideFrameChanged);
            base.IsLockedChanged += new EventHandler(this.TextWorkLayer_IsLockedChanged);
            base.TextFormatChanged += new EventHandler(this.TextWorkLayer_TextFormatChanged);
            base.OriginSizeChanged += new EventHandler(this.TextWorkLayer_OriginSizeChanged);
            base.AngleChanged += new EventHandler(this.TextWorkLayer_AngleChanged);
            base.BackgroundColorChanged += new EventHandler(this.TextWorkLayer_FillColorChanged);
            // LocationChanged is the only element event here with typed arguments. Its handler
            // never reads them and re-reads the whole rectangle instead.
            base.LocationChanged += new EventHandler<LocationEventArgs>(this.TextWorkLayer_LocationChanged);
            base.SizeChanged += new EventHandler(this.TextWorkLayer_SizeChanged);
            // Unlike the other element events, a change of the creating state rebuilds the whole
            // record instead of copying a single property.
            base.IsCreatingChanged += new EventHandler(this.TextWorkLayer_IsCreatingChanged);
            // This subscription handles a whole new target data source. The inner subscription
            // added in OnDataSourceChanged handles a source replaced inside the target. Both paths
            // end in UpdateDataLayerDataSource.
            base.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(this.TextWorkLayer_DataSourceChanged);
            base.FillDataValidChanged += new EventHandler(this.TextWorkLayer_FillDataValidChanged);
            base.DataFormatChanged += new EventHandler(this.TextWorkLayer_DataFormatChanged);
            base.PrecisionChanged += new EventHandler(this.TextWorkLayer_PrecisionChanged);
            base.PrecisionOfAngleChanged += new EventHandler(this.TextWorkLayer_PrecisionOfAngleChanged);
            base.AutoAdjectFontSizeChanged += new EventHandler(this.TextWorkLayer_AutoAdjectFontSizeChanged);
        }

        private void TextWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            // Every simple handler below copies one property into the record and does nothing
            // while there is no record.
            if (this.DataLayer != null)
            {
                // Copied as is. The reverse copy from record to element happens in the
                // AutoAdjectFontSize case of NewObject_PropertyReplaced.
                this.DataLayer.AutoAdjectFontSize = base.AutoAdjectFontSize;
            }
        }

        private void TextWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.PrecisionOfAngle = base.PrecisionOfAngle;
            }
        }

        private void TextWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Precision = base.Precision;
            }
        }

        private void TextWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.DataFormat = base.DataFormat;
            }
        }

        private void TextWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FillDataValid = base.FillDataValid;
            }
        }

        /// <summary>
        /// Moves the inner DataSourceChanged subscription from the old target to the new one before
        /// the base raises its own event. This way a replacement inside the target also reaches the
        /// record, and the old target no longer calls back into this element.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
        {
            if (e.OldObject != null)
            {
                // Removing with a freshly built delegate works because C# delegate removal matches
                // on target and method, not on the delegate instance.
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.NewObject_DataSourceChanged);
            }
            if (e.NewObject != null)
            {
                // From here on, a data source replaced inside the new target calls
                // NewObject_DataSourceChanged, which refreshes the record.
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.NewObject_DataSourceChanged);
            }
            // The base call comes last. The base DataSourceChanged event, and with it
            // TextWorkLayer_DataSourceChanged, therefore runs after the inner subscription already
            // points at the new target.
            base.OnDataSourceChanged(e);
        }

        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            // The old and new inner sources carried in the arguments are ignored. The record
            // re-reads all six binding fields from the current TargetDataSource.
            this.UpdateDataLayerDataSource();
        }

        private void TextWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            // Runs for every replacement of the whole target, including a replacement with null,
            // which clears the record's binding fields.
            this.UpdateDataLayerDataSource();
        }

        /// <summary>
        /// The inner subscription added in OnDataSourceChanged is dropped before the base disposes,
        /// so the target data source no longer holds this element.
        /// </summary>
        public override void Dispose()
        {
            if (base.TargetDataSource != null)
            {
                base.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.NewObject_DataSourceChanged);
            }
            // The base dispose runs after the unhooking, while TargetDataSource can still be read
            // to find the subscription.
            base.Dispose();
        }

        /// <summary>
        /// Mirrors the target data source into the record as a single undo step. The six field
        /// writes are wrapped in HandUndoBegin/HandUndoEnd with UndoAndMerge, so one data-source
        /// change undoes as one step. A missing source clears all six fields to empty strings.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (this.DataLayer != null)
            {
                if (base.TargetDataSource != null)
                {
                    // Begin and end carry the same resource text and the same UndoAndMerge mode so
                    // that the two calls pair up around the six writes.
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.UndoAndMerge));
                    // The field mapping is the same as in BuildDataLayer, for example TypeName
                    // goes to DataSourceType. Keep the two lists in line when a field is added.
                    this.DataLayer.DataSourceName = base.TargetDataSource.Name;
                    this.DataLayer.BindingName = base.TargetDataSource.BindingName;
                    this.DataLayer.ConnectionString = base.TargetDataSource.ConnectionString;
                    this.DataLayer.DataSourceType = base.TargetDataSource.TypeName;
                    this.DataLayer.TableName = base.TargetDataSource.TableName;
                    this.DataLayer.SQLCode = base.TargetDataSource.SQLCode;
                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.UndoAndMerge));
                }
                else
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.UndoAndMerge));
                    // Empty strings are written, not null. The DataSourceName checks in
                    // NewObject_PropertyReplaced and ConstructWorkLayer use string.IsNullOrEmpty,
                    // so both count as having no source.
                    this.DataLayer.DataSourceName = "";
                    this.DataLayer.BindingName = "";
                    this.DataLayer.ConnectionString = "";
                    this.DataLayer.DataSourceType = "";
                    this.DataLayer.TableName = "";
                    this.DataLayer.SQLCode = "";
                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.UndoAndMerge));
                }
            }
        }

        private void TextWorkLayer_IsCreatingChanged(object sender, EventArgs e)
        {
            // Either direction of the creating-state change, on or off, overwrites every field
            // that BuildDataLayer covers with the element's current values.
            this.BuildDataLayer();
        }

        private void TextWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The record keeps colours as separate A, R, G, B components. For example, opaque
                // red becomes (255, 255, 0, 0).
                this.DataLayer.FillColor = new Fennerel.DataLayers.Color(base.BackgroundColor.A, base.BackgroundColor.R, base.BackgroundColor.G, base.BackgroundColor.B);
            }
        }

        private void TextWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Only Width and Height are kept. The OriginSize case of
                // NewObject_PropertyReplaced rebuilds a Fennerel.Measurement.LengthSize from them.
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(base.OriginSize.Width, base.OriginSize.Height);
            }
        }

        private void TextWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Alignment enums are stored as integers and the blanks are widened from float to
                // double.
                Alignment alignment = new Alignment((int) base.TextFormat.Horizontal, (double) base.TextFormat.HorizontalBlank, (int) base.TextFormat.Vertical, (double) base.TextFormat.VerticalBlank);
                // A whole new Alignment is assigned instead of changing fields one by one, so the
                // record sees a single TextAlignment change.
                this.DataLayer.TextAlignment = alignment;
            }
        }

        private void TextWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsLocked = base.IsLocked;
            }
        }

        private void TextWorkLayer_FrameIsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FrameIsBackground = base.FrameIsBackground;
            }
        }

        private void TextWorkLayer_DirectionVerticalChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.DirectionVertical = base.DirectionVertical;
            }
        }

        private void WorkText_FontColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Same A, R, G, B split as the fill colour. The FontColor case of
                // NewObject_PropertyReplaced reverses it with Color.FromArgb.
                this.DataLayer.FontColor = new Fennerel.DataLayers.Color(base.FontColor.A, base.FontColor.R, base.FontColor.G, base.FontColor.B);
            }
        }

        /// <summary>
        /// The base handler runs first. Then the undo step opened by OnOperateStart for the same
        /// command is closed with the same resource text and HandCommitUndo mode. Commands other
        /// than the seven listed open and close nothing.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            // The base handler runs before the undo step closes, so any record writes made from
            // its events still fall inside the open step.
            base.OnOperateEnd(e);
            if (this.DataLayer != null)
            {
                // Commands are compared with ordinary string equality, which is ordinal and
                // case-sensitive. The strings here must match those tested in OnOperateStart
                // exactly.
                string command = e.OperateInfo.Command;
                // Move is tested first but closed at the bottom, after the other branches. Each of
                // the other matching commands returns right after closing its step. For example,
                // "Rotate" closes with ActiveVisual_Rotate, while any other command reaches the
                // Zoom test and returns without closing anything.
                if (!(command == "Move"))
                {
                    if (command == "Control")
                    {
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.HandCommitUndo));
                        return;
                    }
                    if (command == "Mirror")
                    {
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.HandCommitUndo));
                        return;
                    }
                    if (command == "MoveRotateOrigin")
                    {
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.HandCommitUndo));
                        return;
                    }
                    if (command == "Rotate")
                    {
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.HandCommitUndo));
                        return;
                    }
                    if (command == "Shear")
                    {
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.HandCommitUndo));
                        return;
                    }
                    // This test is inverted. Any command still left except Zoom returns here, and
                    // only Zoom goes on to close its step.
                    if (command != "Zoom")
                    {
                        return;
                    }
                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.HandCommitUndo));
                    return;
                }
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.HandCommitUndo));
            }
        }

        /// <summary>
        /// After an interactive operation the final rectangle origin and both side vectors are
        /// written to the record. The record then holds the result even if no location, size or
        /// angle event fired.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            if (this.DataLayer != null)
            {
                // The rectangle origin and both side vectors are written one after another, with
                // no undo grouping of their own in this method.
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(base.ContainRectangle.Origin.X, base.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side0.X, base.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side1.X, base.ContainRectangle.Side1.Y);
            }
        }

        /// <summary>
        /// Opens a hand-committed undo step before the base starts the interactive operation. Every
        /// geometry write during the drag then falls inside it until OnOperateEnd closes it. Begin
        /// and end must use matching commands for the steps to pair up.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            // With no record, no undo step is opened, but the base operation still starts below.
            if (this.DataLayer != null)
            {
                // Each command gets its own resource text. OnOperateEnd must close with the same
                // text and the HandCommitUndo mode for the pair to match.
                string command = e.OperateInfo.Command;
                if (command == "Move")
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.HandCommitUndo));
                }
                else if (command == "Control")
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.HandCommitUndo));
                }
                else if (command == "Mirror")
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.HandCommitUndo));
                }
                else if (command == "MoveRotateOrigin")
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.HandCommitUndo));
                }
                else if (command == "Rotate")
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.HandCommitUndo));
                }
                else if (command == "Shear")
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.HandCommitUndo));
                }
                else if (command == "Zoom")
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.HandCommitUndo));
                }
            }
            // The base runs after the step is opened, so writes caused by starting the operation
            // already fall inside it.
            base.OnOperateStart(e);
        }

        /// <summary>
        /// The font is stored by family name, with the size widened to double and the style as an
        /// int. The Font case of NewObject_PropertyReplaced reverses each of these conversions.
        /// </summary>
        private void WorkText_FontChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Font style is stored as the integer value of FontStyle. For example, Bold |
                // Italic is stored as 3.
                this.DataLayer.Font = new Fennerel.DataLayers.Font(base.Font.Name, (double) base.Font.Size, (int) base.Font.Style);
            }
        }

        /// <summary>
        /// Same setup as the location constructor. Keep the two subscription lists identical, or
        /// some edits will not reach the record.
        /// </summary>
        public TextWorkLayer()
        {
            // The parameterless base constructor runs implicitly before this body. The steps after
            // it are the same as in the location constructor.
            this.BuildDataLayer();
            base.TextChanged += new EventHandler(this.WordText_TextChanged);
            base.FontChanged += new EventHandler(this.WorkText_FontChanged);
            base.FontColorChanged += new EventHandler(this.WorkText_FontColorChanged);
            base.IsSelectedChanged += new EventHandler(this.TextWorkLayer_IsSelectedChanged);
            base.IsBackgroundChanged += new EventHandler(this.TextWorkLayer_IsBackgroundChanged);
            base.DirectionVerticalChanged += new EventHandler(this.TextWorkLayer_DirectionVerticalChanged);
            base.FrameIsBackgroundChanged += new EventHandler(this.TextWorkLayer_FrameIsBackgroundChanged);
            base.SideFrameChanged += new EventHandler(this.TextWorkLayer_SideFrameChanged);
            base.IsLockedChanged += new EventHandler(this.TextWorkLayer_IsLockedChanged);
            base.TextFormatChanged += new EventHandler(this.TextWorkLayer_TextFormatChanged);
            base.OriginSizeChanged += new EventHandler(this.TextWorkLayer_OriginSizeChanged);
            base.AngleChanged += new EventHandler(this.TextWorkLayer_AngleChanged);
            base.BackgroundColorChanged += new EventHandler(this.TextWorkLayer_FillColorChanged);
            base.LocationChanged += new EventHandler<LocationEventArgs>(this.TextWorkLayer_LocationChanged);
            base.SizeChanged += new EventHandler(this.TextWorkLayer_SizeChanged);
            base.IsCreatingChanged += new EventHandler(this.TextWorkLayer_IsCreatingChanged);
            base.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(this.TextWorkLayer_DataSourceChanged);
            base.FillDataValidChanged += new EventHandler(this.TextWorkLayer_FillDataValidChanged);
            base.DataFormatChanged += new EventHandler(this.TextWorkLayer_DataFormatChanged);
            base.PrecisionChanged += new EventHandler(this.TextWorkLayer_PrecisionChanged);
            base.PrecisionOfAngleChanged += new EventHandler(this.TextWorkLayer_PrecisionOfAngleChanged);
            base.AutoAdjectFontSizeChanged += new EventHandler(this.TextWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// The record asks for a fresh copy of the element state just before it is serialized. This
        /// catches any change that did not arrive through one of the change handlers.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            // The sender is not read. The handler rebuilds this element's current record, which is
            // the only record the DataLayer setter keeps subscribed here.
            this.BuildDataLayer();
        }

        /// <summary>
        /// Size, location and angle changes all write the full rectangle: origin plus both side
        /// vectors. Each write is grouped under its own UndoAndMerge step, so one resize is a
        /// single undo entry.
        /// </summary>
        private void TextWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Each of the three geometry handlers uses its own resource text:
                // WorkLayer_SetSize, WorkLayer_SetLocation and TextWorkLayer_SetAngle.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetSize, UndoMode.UndoAndMerge));
                // The same three writes appear in the location and angle handlers, in
                // NotifyOperateOver and in BuildDataLayer. A change to how the rectangle is stored
                // must be made in all of them.
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(base.ContainRectangle.Origin.X, base.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side0.X, base.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side1.X, base.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetSize, UndoMode.UndoAndMerge));
            }
        }

        /// <summary>
        /// The LocationEventArgs are not read. The rectangle is taken from ContainRectangle after
        /// the move.
        /// </summary>
        private void TextWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetLocation, UndoMode.UndoAndMerge));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(base.ContainRectangle.Origin.X, base.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side0.X, base.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side1.X, base.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetLocation, UndoMode.UndoAndMerge));
            }
        }

        private void TextWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // A rotation changes the side vectors rather than storing a separate angle, so the
                // full rectangle is written here as well.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextWorkLayer_SetAngle, UndoMode.UndoAndMerge));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(base.ContainRectangle.Origin.X, base.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side0.X, base.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side1.X, base.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextWorkLayer_SetAngle, UndoMode.UndoAndMerge));
            }
        }

        /// <summary>
        /// The side frame is rebuilt as four record lines inside one undo step. This step uses the
        /// default undo mode, not UndoAndMerge.
        /// </summary>
        private void TextWorkLayer_SideFrameChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // OperateInfo gets only the resource text here, so the mode is whatever that
                // constructor supplies. End uses the same text to pair with this begin.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextWorkLayer_SetSideFrame));
                // A new Line is built for each index, so no two SideFrames entries share an
                // instance. A missing side still writes a Line left at its defaults, whereas
                // BuildDataLayer skips missing sides.
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (base.SideFrame.TopSide != null)
                {
                    line.Color = new Fennerel.DataLayers.Color(base.SideFrame.TopSide.Color.A, base.SideFrame.TopSide.Color.R, base.SideFrame.TopSide.Color.G, base.SideFrame.TopSide.Color.B);
                    line.Width = (double) base.SideFrame.TopSide.Width;
                    line.Type = (int) base.SideFrame.TopSide.LineType;
                }
                // If this indexed write raises IndexedReplaced, SideFrames_IndexedReplaced writes
                // an equivalent SideLine back into the element's top side.
                this.DataLayer.SideFrames[0] = line;
                line = new Fennerel.DataLayers.Line();
                if (base.SideFrame.BottomSide != null)
                {
                    line.Color = new Fennerel.DataLayers.Color(base.SideFrame.BottomSide.Color.A, base.SideFrame.BottomSide.Color.R, base.SideFrame.BottomSide.Color.G, base.SideFrame.BottomSide.Color.B);
                    line.Width = (double) base.SideFrame.BottomSide.Width;
                    line.Type = (int) base.SideFrame.BottomSide.LineType;
                }
                this.DataLayer.SideFrames[1] = line;
                line = new Fennerel.DataLayers.Line();
                if (base.SideFrame.LeftSide != null)
                {
                    line.Color = new Fennerel.DataLayers.Color(base.SideFrame.LeftSide.Color.A, base.SideFrame.LeftSide.Color.R, base.SideFrame.LeftSide.Color.G, base.SideFrame.LeftSide.Color.B);
                    line.Width = (double) base.SideFrame.LeftSide.Width;
                    line.Type = (int) base.SideFrame.LeftSide.LineType;
                }
                this.DataLayer.SideFrames[2] = line;
                line = new Fennerel.DataLayers.Line();
                if (base.SideFrame.RightSide != null)
                {
                    line.Color = new Fennerel.DataLayers.Color(base.SideFrame.RightSide.Color.A, base.SideFrame.RightSide.Color.R, base.SideFrame.RightSide.Color.G, base.SideFrame.RightSide.Color.B);
                    line.Width = (double) base.SideFrame.RightSide.Width;
                    line.Type = (int) base.SideFrame.RightSide.LineType;
                }
                this.DataLayer.SideFrames[3] = line;
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextWorkLayer_SetSideFrame));
            }
        }

        private void TextWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsBackground = base.IsBackground;
            }
        }

        private void TextWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsSelected = base.IsSelected;
            }
        }

        private void WordText_TextChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The text is copied as is. The Text case of NewObject_PropertyReplaced copies it
                // back the other way.
                this.DataLayer.Text = base.Text;
            }
        }

        /// <summary>
        /// Hidden from the property grid. Replacing the record moves the DataSerializing
        /// subscription from the old record to the new one, then raises DataLayerReplaced.
        /// Assigning the same instance again does nothing.
        /// </summary>
        [Browsable(false)]
        public TextDataLayer DataLayer
        {
            get
            {
                return this._DataLayer;
            }
            set
            {
                if (value != this._DataLayer)
                {
                    // The arguments capture the old and new records before the field changes, so
                    // subscribers receive both.
                    ObjectReplaceEventArgs<TextDataLayer> e = new ObjectReplaceEventArgs<TextDataLayer>(this._DataLayer, value);
                    if (this._DataLayer != null)
                    {
                        // The old record is unhooked before the field is overwritten, because
                        // after that it can only be reached through the arguments.
                        this._DataLayer.DataSerializing -= new EventHandler(this.DataLayer_DataSerializing);
                    }
                    this._DataLayer = value;
                    if (this._DataLayer != null)
                    {
                        this._DataLayer.DataSerializing += new EventHandler(this.DataLayer_DataSerializing);
                    }
                    // Raised after the field already holds the new record, so handlers that read
                    // DataLayer see the new one. Assigning null is allowed: it unhooks the old
                    // record and raises the event with a null new object.
                    this.OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// Typed with IDataLayer so that callers holding only the non-generic interface can
        /// subscribe. OnDataLayerReplaced converts the typed arguments.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// Subscribers are told first. Then the property and side-frame subscriptions move from the
        /// old record to the new one, so edits to the record flow back into the element.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<TextDataLayer> e)
        {
            if (this.DataLayerReplaced != null)
            {
                // Outside subscribers run before the internal PropertyReplaced and SideFrames
                // handlers are moved to the new record.
                this.DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            }
            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(this.NewObject_PropertyReplaced);
                e.OldObject.SideFrames.IndexedReplaced -= new EventHandler<IndexeEventArgs<Fennerel.DataLayers.Line>>(this.SideFrames_IndexedReplaced);
            }
            if (e.NewObject != null)
            {
                // These two subscriptions make up the record-to-element direction: single
                // properties through PropertyReplaced, and side frames through IndexedReplaced.
                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(this.NewObject_PropertyReplaced);
                e.NewObject.SideFrames.IndexedReplaced += new EventHandler<IndexeEventArgs<Fennerel.DataLayers.Line>>(this.SideFrames_IndexedReplaced);
            }
        }

        /// <summary>
        /// Applies a side-frame edit made on the record to the matching side of the element and
        /// requests a repaint. An index outside 0 to 3 is ignored.
        /// </summary>
        private void SideFrames_IndexedReplaced(object sender, IndexeEventArgs<Fennerel.DataLayers.Line> e)
        {
            SideLine line = new SideLine();
            // e.NewValue must not be null, because its colour is read before the index is checked.
            // Color.FromArgb throws ArgumentException if any component is outside 0 to 255.
            line.Color = System.Drawing.Color.FromArgb(e.NewValue.Color.A, e.NewValue.Color.R, e.NewValue.Color.G, e.NewValue.Color.B);
            line.Width = (float) e.NewValue.Width;
            // The stored integer is cast straight back to LineType, which reverses the int cast
            // made in BuildDataLayer and TextWorkLayer_SideFrameChanged.
            line.LineType = (LineType) e.NewValue.Type;
            // The index order is 0 top, 1 bottom, 2 left and 3 right, the same as in
            // BuildDataLayer and ConstructWorkLayer.
            switch (e.Index)
            {
                case 0:
                    base.SideFrame.TopSide = line;
                    // After each side is set, a repaint of the element's update region is
                    // requested explicitly.
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                    return;

                case 1:
                    base.SideFrame.BottomSide = line;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                    return;

                case 2:
                    base.SideFrame.LeftSide = line;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                    return;

                case 3:
                    base.SideFrame.RightSide = line;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                    return;
            }
        }

        /// <summary>
        /// Reverse direction of the sync: a property replaced on the record is pushed into the
        /// element. Names not listed here are ignored. Binding fields other than DataSourceName are
        /// applied only when a target data source already exists.
        /// </summary>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // Reads the field directly. The cases below then read the same record through the
            // DataLayer property.
            if (this._DataLayer != null)
            {
                string propertyName = e.PropertyName;
                if (propertyName != null)
                {
                    switch (propertyName)
                    {
                        case "AutoAdjectFontSize":
                            base.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                            break;

                        case "Precision":
                            base.Precision = this.DataLayer.Precision;
                            break;

                        case "PrecisionOfAngle":
                            base.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                            break;

                        // Each binding-field case changes an existing target in place and asks for
                        // a repaint. With no target, the new value stays only in the record.
                        case "TableName":
                            if (base.TargetDataSource != null)
                            {
                                base.TargetDataSource.TableName = this.DataLayer.TableName;
                                this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            }
                            break;

                        case "ConnectionString":
                            if (base.TargetDataSource != null)
                            {
                                base.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                                this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            }
                            break;

                        case "DataSourceType":
                            if (base.TargetDataSource != null)
                            {
                                base.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                                this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            }
                            break;

                        // With no target yet, a non-empty name creates one from all the record's
                        // binding fields. An empty or null name changes nothing.
                        case "DataSourceName":
                            // Example: the record's name is cleared to empty while the target is
                            // named Orders. The target is set to null, then the branch below sees
                            // no target and an empty name and leaves the element unbound. If the
                            // setter raises DataSourceChanged, UpdateDataLayerDataSource then
                            // clears the record's other binding fields.
                            if (base.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(base.TargetDataSource.Name))
                                base.TargetDataSource = null;
                            if (base.TargetDataSource == null)
                            {
                                if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                                {
                                    // All six record fields are copied into the new source, with
                                    // the name last. Assigning it to TargetDataSource runs
                                    // OnDataSourceChanged, which hooks the inner event.
                                    TargetDataSource source = new TargetDataSource();
                                    source.BindingName = this.DataLayer.BindingName;
                                    source.TableName = this.DataLayer.TableName;
                                    source.ConnectionString = this.DataLayer.ConnectionString;
                                    source.TypeName = this.DataLayer.DataSourceType;
                                    source.SQLCode = this.DataLayer.SQLCode;
                                    source.Name = this.DataLayer.DataSourceName;
                                    base.TargetDataSource = source;
                                }
                            }
                            else
                            {
                                // Renaming in place keeps the target's other binding fields as
                                // they are.
                                base.TargetDataSource.Name = this.DataLayer.DataSourceName;
                                this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            }
                            break;

                        case "BindingName":
                            if (base.TargetDataSource != null)
                            {
                                base.TargetDataSource.BindingName = this.DataLayer.BindingName;
                                this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            }
                            break;

                        case "SQLCode":
                            if (base.TargetDataSource != null)
                            {
                                base.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                                this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            }
                            break;

                        case "FillDataValid":
                            base.FillDataValid = this.DataLayer.FillDataValid;
                            break;

                        case "DataFormat":
                            base.DataFormat = this.DataLayer.DataFormat;
                            break;

                        case "FillColor":
                            // FromArgb takes alpha first and then red, green and blue, matching
                            // the order in which the handlers split the colour.
                            base.BackgroundColor = System.Drawing.Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                            break;

                        case "FontColor":
                            base.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                            break;

                        case "Font":
                            // The float cast narrows the stored double. System.Drawing.Font throws
                            // ArgumentException for a size that is not greater than zero.
                            base.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float) this.DataLayer.Font.Size, (FontStyle) this.DataLayer.Font.Style);
                            break;

                        case "Text":
                            base.Text = this.DataLayer.Text;
                            break;

                        // Geometry is written straight into the rectangle components, then a
                        // repaint is requested. The individual component writes carry no repaint
                        // of their own.
                        case "AnchorPoint":
                            base.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                            base.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            break;

                        case "IsSelected":
                            // IsSelected is the only non-geometry property here that is followed
                            // by an explicit repaint.
                            base.IsSelected = this.DataLayer.IsSelected;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            break;

                        case "IsBackground":
                            base.IsBackground = this.DataLayer.IsBackground;
                            break;

                        case "DirectionVertical":
                            base.DirectionVertical = this.DataLayer.DirectionVertical;
                            break;

                        case "Side0":
                            // Side0 and Side1 are separate record properties. A change to one
                            // updates only that vector of the rectangle.
                            base.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                            base.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            break;

                        case "Side1":
                            base.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                            base.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
                            break;

                        case "FrameIsBackground":
                            base.FrameIsBackground = this.DataLayer.FrameIsBackground;
                            break;

                        case "IsLocked":
                            base.IsLocked = this.DataLayer.IsLocked;
                            break;

                        // The record stores alignments as integers and blanks as doubles. Here
                        // they are cast back to the drawing enums and to float.
                        case "TextAlignment":
                        {
                            AlignmentFormat format = new AlignmentFormat();
                            // The integers are cast straight back to the drawing enums, the
                            // reverse of the int casts in TextWorkLayer_TextFormatChanged.
                            format.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment) this.DataLayer.TextAlignment.Horizontal;
                            format.HorizontalBlank = (float) this.DataLayer.TextAlignment.HorizontalBlank;
                            format.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment) this.DataLayer.TextAlignment.Vertical;
                            format.VerticalBlank = (float) this.DataLayer.TextAlignment.VerticalBlank;
                            base.TextFormat = format;
                            break;
                        }
                        case "OriginSize":
                            // Rebuilt as a measurement LengthSize from the stored width and
                            // height.
                            base.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Always returns a new empty record. BuildDataLayer fills it from the element afterwards.
        /// </summary>
        public TextDataLayer NewDataLayer()
        {
            // The new record is not attached to this element. Only BuildDataLayer assigns it,
            // through the DataLayer setter.
            return new TextDataLayer();
        }

        /// <summary>
        /// Copies every on-screen property into the record and creates the record first if there is
        /// none. It runs at construction, when the creating state changes and just before the
        /// record is serialized, so the saved data always reflects the current element.
        /// </summary>
        public void BuildDataLayer()
        {
            // Creating the record through the setter wires its handlers and raises
            // DataLayerReplaced before any field is filled.
            if (this.DataLayer == null)
            {
                this.DataLayer = this.NewDataLayer();
            }
            if (this.DataLayer != null)
            {
                // These writes are made one at a time and are not wrapped in HandUndoBegin and
                // HandUndoEnd.
                this.DataLayer.FillDataValid = base.FillDataValid;
                this.DataLayer.DataFormat = base.DataFormat;
                // The six binding fields are mapped the same way as in UpdateDataLayerDataSource,
                // but without undo grouping.
                if (base.TargetDataSource != null)
                {
                    this.DataLayer.DataSourceName = base.TargetDataSource.Name;
                    this.DataLayer.BindingName = base.TargetDataSource.BindingName;
                    this.DataLayer.ConnectionString = base.TargetDataSource.ConnectionString;
                    this.DataLayer.DataSourceType = base.TargetDataSource.TypeName;
                    this.DataLayer.TableName = base.TargetDataSource.TableName;
                    this.DataLayer.SQLCode = base.TargetDataSource.SQLCode;
                }
                else
                {
                    this.DataLayer.DataSourceName = "";
                    this.DataLayer.BindingName = "";
                    this.DataLayer.ConnectionString = "";
                    this.DataLayer.DataSourceType = "";
                    this.DataLayer.TableName = "";
                    this.DataLayer.SQLCode = "";
                }
                this.DataLayer.FillColor = new Fennerel.DataLayers.Color(base.BackgroundColor.A, base.BackgroundColor.R, base.BackgroundColor.G, base.BackgroundColor.B);
                this.DataLayer.Text = base.Text;
                this.DataLayer.FontColor = new Fennerel.DataLayers.Color(base.FontColor.A, base.FontColor.R, base.FontColor.G, base.FontColor.B);
                this.DataLayer.Font = new Fennerel.DataLayers.Font(base.Font.Name, (double) base.Font.Size, (int) base.Font.Style);
                // Same origin and side-vector mapping as the geometry handlers and
                // NotifyOperateOver.
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(base.ContainRectangle.Origin.X, base.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side0.X, base.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(base.ContainRectangle.Side1.X, base.ContainRectangle.Side1.Y);
                this.DataLayer.IsSelected = base.IsSelected;
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(base.OriginSize.Width, base.OriginSize.Height);
                this.DataLayer.TextAlignment = new Alignment((int) base.TextFormat.Horizontal, (double) base.TextFormat.HorizontalBlank, (int) base.TextFormat.Vertical, (double) base.TextFormat.VerticalBlank);
                this.DataLayer.IsLocked = base.IsLocked;
                this.DataLayer.DirectionVertical = base.DirectionVertical;
                this.DataLayer.FrameIsBackground = base.FrameIsBackground;
                this.DataLayer.IsBackground = base.IsBackground;
                // The side-frame list is fixed at four entries before any index is written.
                // Indexes are 0 top, 1 bottom, 2 left and 3 right.
                this.DataLayer.SideFrames.Count = 4;
                // An index is written only when the matching side exists. Otherwise the entry
                // keeps whatever the list already holds at that index.
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (base.SideFrame.TopSide != null)
                {
                    line.Color = new Fennerel.DataLayers.Color(base.SideFrame.TopSide.Color.A, base.SideFrame.TopSide.Color.R, base.SideFrame.TopSide.Color.G, base.SideFrame.TopSide.Color.B);
                    line.Width = (double) base.SideFrame.TopSide.Width;
                    line.Type = (int) base.SideFrame.TopSide.LineType;
                    this.DataLayer.SideFrames[0] = line;
                }
                if (base.SideFrame.BottomSide != null)
                {
                    line.Color = new Fennerel.DataLayers.Color(base.SideFrame.BottomSide.Color.A, base.SideFrame.BottomSide.Color.R, base.SideFrame.BottomSide.Color.G, base.SideFrame.BottomSide.Color.B);
                    line.Width = (double) base.SideFrame.BottomSide.Width;
                    line.Type = (int) base.SideFrame.BottomSide.LineType;
                    this.DataLayer.SideFrames[1] = line;
                }
                if (base.SideFrame.LeftSide != null)
                {
                    line.Color = new Fennerel.DataLayers.Color(base.SideFrame.LeftSide.Color.A, base.SideFrame.LeftSide.Color.R, base.SideFrame.LeftSide.Color.G, base.SideFrame.LeftSide.Color.B);
                    line.Width = (double) base.SideFrame.LeftSide.Width;
                    line.Type = (int) base.SideFrame.LeftSide.LineType;
                    this.DataLayer.SideFrames[2] = line;
                }
                if (base.SideFrame.RightSide != null)
                {
                    line.Color = new Fennerel.DataLayers.Color(base.SideFrame.RightSide.Color.A, base.SideFrame.RightSide.Color.R, base.SideFrame.RightSide.Color.G, base.SideFrame.RightSide.Color.B);
                    line.Width = (double) base.SideFrame.RightSide.Width;
                    line.Type = (int) base.SideFrame.RightSide.LineType;
                    this.DataLayer.SideFrames[3] = line;
                }
                // Precision and PrecisionOfAngle are not written in this method. They reach the
                // record only through their change handlers.
                this.DataLayer.AutoAdjectFontSize = base.AutoAdjectFontSize;
            }
        }

        /// <summary>
        /// Rebuilds the on-screen element from the record after a label has been loaded. This is
        /// the reverse of BuildDataLayer. A null record leaves the element unchanged.
        /// </summary>
        public void ConstructWorkLayer()
        {
            // The try covers the whole rebuild. An exception part way through stops the remaining
            // copies, so later properties keep their previous values.
            try
            {
                // IsConstructing stays true while base properties are pushed from the record. Each
                // such assignment can raise a change event whose handler writes the same value
                // back into the record.
                this.IsConstructing = true;
                if (this.DataLayer != null)
                {
                    // Data format and the fill-data flag are set before the target data source is
                    // built or updated.
                    base.DataFormat = this.DataLayer.DataFormat;
                    base.FillDataValid = this.DataLayer.FillDataValid;
                    // Saved labels may carry known misspelled names for the sold-items data
                    // sources. They are rewritten to the corrected name before a target data
                    // source is built or updated, so the binding uses the corrected name.
                    if (this.DataLayer.DataSourceName == "己卖出的定贝")
                    {
                        // If the record raises PropertyReplaced for this write,
                        // NewObject_PropertyReplaced may already create or rename the target, and
                        // the null test below then takes the update branch.
                        this.DataLayer.DataSourceName = "已卖出的宝贝";
                    }
                    if (this.DataLayer.DataSourceName == "己卖出的宝贝")
                    {
                        this.DataLayer.DataSourceName = "已卖出的宝贝";
                    }
                    if (this.DataLayer.DataSourceName == "己卖出宝贝明细")
                    {
                        this.DataLayer.DataSourceName = "已卖出宝贝明细";
                    }
                    // With no target data source yet, one is created only when the saved name is
                    // non-empty. An empty or null name leaves the element unbound instead of
                    // creating a source with no name.
                    if (base.TargetDataSource == null)
                    {
                        // string.IsNullOrEmpty treats null and empty alike, so either leaves the
                        // element without a target.
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            // The first misspelling is already corrected above, so this second
                            // check only matters if the name was changed again in between, for
                            // example by a property-change handler.
                            if (this.DataLayer.DataSourceName == "己卖出的定贝")
                            {
                                this.DataLayer.DataSourceName = "已卖出的宝贝";
                            }
                            // The source is filled from the six record fields, with the name set
                            // last, before it is attached.
                            TargetDataSource source = new TargetDataSource();
                            source.BindingName = this.DataLayer.BindingName;
                            source.TableName = this.DataLayer.TableName;
                            source.ConnectionString = this.DataLayer.ConnectionString;
                            source.TypeName = this.DataLayer.DataSourceType;
                            source.SQLCode = this.DataLayer.SQLCode;
                            source.Name = this.DataLayer.DataSourceName;
                            // Assigning the target runs OnDataSourceChanged, whose handlers copy
                            // the same six fields back into the record.
                            base.TargetDataSource = source;
                        }
                    }
                    else
                    {
                        // An existing target is updated in place, field by field, with the name
                        // last. No repaint is requested here.
                        base.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        base.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        base.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        base.TargetDataSource.TableName = this.DataLayer.TableName;
                        base.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        base.TargetDataSource.Name = this.DataLayer.DataSourceName;
                    }
                    // Each base setter below can raise a change event whose handler copies the
                    // value back into the record.
                    base.Text = this.DataLayer.Text;
                    base.BackgroundColor = System.Drawing.Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    base.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    base.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float) this.DataLayer.Font.Size, (FontStyle) this.DataLayer.Font.Style);
                    // The origin is written one component at a time into the rectangle, the same
                    // way as the AnchorPoint case of NewObject_PropertyReplaced.
                    base.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                    base.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                    // Each Side0/Side1 component is copied straight into the base rectangle, so no
                    // per-property change handler runs for the geometry while the element is being
                    // rebuilt.
                    base.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                    base.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                    base.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                    base.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                    base.IsSelected = this.DataLayer.IsSelected;
                    base.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    base.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float) this.DataLayer.Font.Size, (FontStyle) this.DataLayer.Font.Style);
                    base.DirectionVertical = this.DataLayer.DirectionVertical;
                    base.IsLocked = this.DataLayer.IsLocked;
                    // The stored integers and doubles are cast back to the drawing enums and to
                    // float, as in the TextAlignment case.
                    AlignmentFormat format = new AlignmentFormat();
                    format.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment) this.DataLayer.TextAlignment.Horizontal;
                    format.HorizontalBlank = (float) this.DataLayer.TextAlignment.HorizontalBlank;
                    format.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment) this.DataLayer.TextAlignment.Vertical;
                    format.VerticalBlank = (float) this.DataLayer.TextAlignment.VerticalBlank;
                    base.TextFormat = format;
                    base.IsBackground = this.DataLayer.IsBackground;
                    // Rebuilt as a LengthSize from the stored width and height.
                    base.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    // A fresh SideLine is created for each of the four sides, so the sides never
                    // share one instance. Indexes 0 to 3 are top, bottom, left and right, the same
                    // order BuildDataLayer and SideFrames_IndexedReplaced use.
                    SideLine line = new SideLine();
                    // These four reads expect the record to hold at least four SideFrames entries,
                    // as BuildDataLayer ensures by setting Count to 4.
                    line.Color = System.Drawing.Color.FromArgb(this.DataLayer.SideFrames[0].Color.A, this.DataLayer.SideFrames[0].Color.R, this.DataLayer.SideFrames[0].Color.G, this.DataLayer.SideFrames[0].Color.B);
                    line.Width = (float) this.DataLayer.SideFrames[0].Width;
                    line.LineType = (LineType) this.DataLayer.SideFrames[0].Type;
                    base.SideFrame.TopSide = line;
                    line = new SideLine();
                    line.Color = System.Drawing.Color.FromArgb(this.DataLayer.SideFrames[1].Color.A, this.DataLayer.SideFrames[1].Color.R, this.DataLayer.SideFrames[1].Color.G, this.DataLayer.SideFrames[1].Color.B);
                    line.Width = (float) this.DataLayer.SideFrames[1].Width;
                    line.LineType = (LineType) this.DataLayer.SideFrames[1].Type;
                    base.SideFrame.BottomSide = line;
                    line = new SideLine();
                    line.Color = System.Drawing.Color.FromArgb(this.DataLayer.SideFrames[2].Color.A, this.DataLayer.SideFrames[2].Color.R, this.DataLayer.SideFrames[2].Color.G, this.DataLayer.SideFrames[2].Color.B);
                    line.Width = (float) this.DataLayer.SideFrames[2].Width;
                    line.LineType = (LineType) this.DataLayer.SideFrames[2].Type;
                    base.SideFrame.LeftSide = line;
                    line = new SideLine();
                    line.Color = System.Drawing.Color.FromArgb(this.DataLayer.SideFrames[3].Color.A, this.DataLayer.SideFrames[3].Color.R, this.DataLayer.SideFrames[3].Color.G, this.DataLayer.SideFrames[3].Color.B);
                    line.Width = (float) this.DataLayer.SideFrames[3].Width;
                    line.LineType = (LineType) this.DataLayer.SideFrames[3].Type;
                    base.SideFrame.RightSide = line;
                    // These last properties follow the side frames. Precision and PrecisionOfAngle
                    // are read from the record here even though BuildDataLayer does not write
                    // them.
                    base.FrameIsBackground = this.DataLayer.FrameIsBackground;
                    base.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    base.Precision = this.DataLayer.Precision;
                    base.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                }
                // The flag is cleared only on the normal path. If an exception is caught, only its
                // message is shown and the flag is left as it was.
                this.IsConstructing = false;
            }
            catch (Exception exception)
            {
                // Only the message is shown and the exception is not rethrown, so callers see a
                // normal return.
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Assigning a record of another type through the interface stores null, because of the as
        /// cast.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                // Returns the typed record as the interface type, or null when there is none.
                return this.DataLayer;
            }
            set
            {
                this.DataLayer = value as TextDataLayer;
            }
        }

        IDataLayer IWorkLayer.NewDataLayer()
        {
            // Forwards to the typed method. The returned record is not attached to this element.
            return this.NewDataLayer();
        }

        /// <summary>
        /// True while ConstructWorkLayer pushes record values into the element. Only this class can
        /// set it.
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get
            {
                return this._IsConstructing;
            }
            // The private setter means outside code can only read the flag.
            private set
            {
                this._IsConstructing = value;
            }
        }
    }
}
