/*
 * Keeps a drawable circle and a separate CircleDataLayer object in step in both directions. Each
 * change event of the circle is handled by copying that one property into the data layer. The data
 * layer's PropertyReplaced notifications are copied back onto the circle, with a redraw for
 * geometry, selection and data-source fields. BuildDataLayer pushes the whole circle state into
 * the data layer at construction and whenever the data layer raises DataSerializing, and
 * ConstructWorkLayer does the reverse, loading the stored fields back into the circle. Interactive
 * operations are wrapped in paired HandUndoBegin and HandUndoEnd calls on the data layer, and
 * data-source settings pass through a TargetDataSource whose own change event is rewired whenever
 * the source is replaced.
 */
using System;
using System.Linq;
using Fennerel.Visual;
using Fennerel.Measurement;
using Fennerel.Forms.Drawing;
using Fennerel.DataLayers.Lable;
using Fennerel.DataLayers;
using System.Windows.Forms;
using System.Drawing;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// A circle element that also acts as a work layer over CircleDataLayer; the public DataLayer
    /// property and the explicit IWorkLayer members read and write the same backing field.
    /// </summary>
    public class CircleWorkLayer : Fennerel.Visual.Elements.Circle,IWorkLayer<CircleDataLayer>, IWorkLayer
    {
        /// <summary>
        /// Creates and fills the data layer first, then subscribes one sync handler per circle
        /// property. The parameterless constructor repeats the same list of subscriptions, so a
        /// handler added in one constructor has to be added in the other as well.
        /// </summary>
        public CircleWorkLayer(System.Drawing.PointF location,bool bCreate)
            : base(location,bCreate)
        {
            this.BuildDataLayer();
            this.TextChanged += new EventHandler(this.WordCircle_TextChanged);
            this.FontChanged += new EventHandler(this.WorkCircle_FontChanged);
            this.FontColorChanged += new EventHandler(this.WorkCircle_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(this.CircleWorkLayer_IsSelectedChanged);
            this.RadiiChanged += new EventHandler(this.CircleWorkLayer_RadiiChanged);
            this.OriginChanged += new EventHandler(this.CircleWorkLayer_OriginChanged);
            this.IsBackgroundChanged += new EventHandler(this.CircleWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(this.CircleWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(this.CircleWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(this.CircleWorkLayer_OriginSizeChanged);
            this.StrokeColorChanged += new EventHandler(this.CircleWorkLayer_StrokeColorChanged);
            this.FillColorChanged += new EventHandler(this.CircleWorkLayer_FillColorChanged);
            this.LineWidthChanged += new EventHandler(this.CircleWorkLayer_LineWidthChanged);
            this.LineTypeChanged += new EventHandler(this.CircleWorkLayer_LineTypeChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(this.CircleWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(this.CircleWorkLayer_SizeChanged);
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(this.CircleWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(this.CircleWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(this.CircleWorkLayer_DataFormatChanged);
            this.PrecisionChanged += new EventHandler(this.CircleWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(this.CircleWorkLayer_PrecisionOfAngleChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(this.CircleWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// Copies the single changed value to the data layer. Like every one-property handler in
        /// this class, it does nothing while no data layer is attached, so a circle whose data
        /// layer was set to null keeps working without syncing.
        /// </summary>
        void CircleWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
            }
        }

        /// <summary>
        /// Angle precision is passed through unchanged; the reverse copy happens in the
        /// PrecisionOfAngle case of NewObject_PropertyReplaced.
        /// </summary>
        private void CircleWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
            }
        }

        private void CircleWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Precision = this.Precision;
            }
        }

        private void CircleWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.DataFormat = this.DataFormat;
            }
        }

        /// <summary>
        /// The FillDataValid flag and DataFormat are also copied at the start of BuildDataLayer and
        /// ConstructWorkLayer, so all three paths must agree on these fields.
        /// </summary>
        private void CircleWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FillDataValid = this.FillDataValid;
            }
        }
        /// <summary>
        /// Moves the subscription to the inner DataSourceChanged event from the outgoing target
        /// source to the incoming one before the base method runs. A replaced source therefore
        /// stops triggering UpdateDataLayerDataSource, and the new one starts. Either side may be
        /// null, as when a source is first assigned or cleared.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(this.NewObject_DataSourceChanged);
            }
            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(this.NewObject_DataSourceChanged);
            }
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Runs when the current target source reports that its own underlying data source was
        /// replaced; the six data-source fields in the data layer are then refreshed from the
        /// target source.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<Fennerel.Data.DataSource> e)
        {
            this.UpdateDataLayerDataSource();
        }
        

        /// <summary>
        /// Handler for the circle's own DataSourceChanged event; it runs the same refresh as a
        /// change inside the target source.
        /// </summary>
        private void CircleWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            this.UpdateDataLayerDataSource();
        }
        /// <summary>
        /// Detaches from the current target source before base disposal, so that source no longer
        /// holds a reference back to this layer through the handler.
        /// </summary>
        public override void Dispose()
        {
            if (this.TargetDataSource != null)
            {
                this.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(this.NewObject_DataSourceChanged);
            }
            base.Dispose();
        }
        /// <summary>
        /// Writes the six data-source fields (name, binding name, connection string, type name,
        /// table name and SQL text) into the data layer as one undo step labelled
        /// DataElement_SetDataSource. With no target source, all six are set to empty strings
        /// instead. Each branch opens and closes its own undo step, so a field added here must go
        /// between the Begin and End calls on both branches.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (this.DataLayer == null)
            {
                return;
            }
            if (this.TargetDataSource != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.All));
                this.DataLayer.DataSourceName = this.TargetDataSource.Name;
                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;
                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.All));
            }
            else
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.All));
                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";
                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.All));
            }
        }
        /// <summary>
        /// Converts the circle's text format to the data layer's Alignment by casting each
        /// alignment enum to int and each blank to double. The TextAlignment case below and
        /// ConstructWorkLayer cast back the other way, so the enum values and the stored int codes
        /// must keep the same correspondence for a round trip to return the same alignment.
        /// </summary>
        private void CircleWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                Alignment item = new Alignment((int)this.TextFormat.Horizontal, (double)this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, (double)this.TextFormat.VerticalBlank);
                this.DataLayer.TextAlignment = item;
            }
        }

        private void CircleWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsLocked = this.IsLocked;
            }
        }
        /// <summary>
        /// The circle's origin is converted to a DataLayers.Point with double coordinates.
        /// </summary>
        private void CircleWorkLayer_OriginChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Origin = new Fennerel.DataLayers.Point((double)this.Origin.X, (double)this.Origin.Y);
            }
        }

        /// <summary>
        /// The radius is assigned directly, with no conversion, unlike in ConstructWorkLayer.
        /// </summary>
        private void CircleWorkLayer_RadiiChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Radii = this.Radii;
            }
        }
        /// <summary>
        /// Colors are stored as four int channels in A, R, G, B order. The reverse path rebuilds
        /// them with Color.FromArgb in that same order, so a color such as ARGB 255, 10, 20, 30
        /// goes there and back unchanged.
        /// </summary>
        private void WorkCircle_FontColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FontColor = new Fennerel.DataLayers.Color((int)this.FontColor.A, (int)this.FontColor.R, (int)this.FontColor.G, (int)this.FontColor.B);
            }
        }
        /// <summary>
        /// Calls the base first and then closes the undo step that OnOperateStart opened for the
        /// same command, so the step covers everything the base does during the operation. Only the
        /// seven listed command strings get an undo step; any other command passes with no undo
        /// call. The two switches must list the same names, or a Begin would be left without its
        /// End.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);
            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, Undo.UndoMode.Absolute));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, Undo.UndoMode.Absolute));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, Undo.UndoMode.Absolute));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, Undo.UndoMode.Absolute));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, Undo.UndoMode.Absolute));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, Undo.UndoMode.Absolute));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, Undo.UndoMode.Absolute));
                        break;
                }
            }
        }
        /// <summary>
        /// Once the base has handled the finished operation, copies the final origin and radius
        /// into the data layer.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            if (this.DataLayer != null)
            {
                this.DataLayer.Origin = new Fennerel.DataLayers.Point((double)this.Origin.X, (double)this.Origin.Y);
                this.DataLayer.Radii = this.Radii;
            }
        }
        /// <summary>
        /// Opens the undo step before the base starts the operation, mirroring OnOperateEnd, which
        /// closes it after the base finishes. The resource label and UndoMode.Absolute must match
        /// the End call for the same command.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, Undo.UndoMode.Absolute));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, Undo.UndoMode.Absolute));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, Undo.UndoMode.Absolute));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, Undo.UndoMode.Absolute));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, Undo.UndoMode.Absolute));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, Undo.UndoMode.Absolute));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, Undo.UndoMode.Absolute));
                        break;
                }
            }
            base.OnOperateStart(e);
        }

        /// <summary>
        /// The font is stored as family name, size as double and style as int; the Font case below
        /// rebuilds a System.Drawing.Font from the same three values.
        /// </summary>
        private void WorkCircle_FontChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, (double)this.Font.Size, (int)this.Font.Style);
            }
        }
        /// <summary>
        /// Parameterless form of the constructor; it builds the data layer and attaches the same
        /// handlers as the location-based constructor.
        /// </summary>
        public CircleWorkLayer()
        {
            this.BuildDataLayer();
            this.TextChanged += new EventHandler(this.WordCircle_TextChanged);
            this.FontChanged += new EventHandler(this.WorkCircle_FontChanged);
            this.FontColorChanged += new EventHandler(this.WorkCircle_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(this.CircleWorkLayer_IsSelectedChanged);
            this.RadiiChanged += new EventHandler(this.CircleWorkLayer_RadiiChanged);
            this.OriginChanged += new EventHandler(this.CircleWorkLayer_OriginChanged);
            this.IsBackgroundChanged += new EventHandler(this.CircleWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(this.CircleWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(this.CircleWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(this.CircleWorkLayer_OriginSizeChanged);
            this.StrokeColorChanged += new EventHandler(this.CircleWorkLayer_StrokeColorChanged);
            this.FillColorChanged += new EventHandler(this.CircleWorkLayer_FillColorChanged);
            this.LineWidthChanged += new EventHandler(this.CircleWorkLayer_LineWidthChanged);
            this.LineTypeChanged += new EventHandler(this.CircleWorkLayer_LineTypeChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(this.CircleWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(this.CircleWorkLayer_SizeChanged);
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(this.CircleWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(this.CircleWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(this.CircleWorkLayer_DataFormatChanged);
            this.PrecisionChanged += new EventHandler(this.CircleWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(this.CircleWorkLayer_PrecisionOfAngleChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(this.CircleWorkLayer_AutoAdjectFontSizeChanged); 
        }
        /// <summary>
        /// Runs when the data layer is about to serialize. BuildDataLayer first copies every field
        /// it covers from the circle, so the stored data matches the circle at that moment.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        /// <summary>
        /// A size change is stored as origin plus radius inside one undo step labelled
        /// WorkLayer_SetSize. Both fields are written together, so undoing the step restores them
        /// as a pair.
        /// </summary>
        private void CircleWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, Undo.UndoMode.All));
                this.DataLayer.Origin = new Fennerel.DataLayers.Point((double)this.Origin.X, (double)this.Origin.Y);
                this.DataLayer.Radii = this.Radii;
                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, Undo.UndoMode.All));
            }
        }
        /// <summary>
        /// A location change records the same two fields as a size change, but under the
        /// WorkLayer_SetLocation undo label.
        /// </summary>
        private void CircleWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, Undo.UndoMode.All));
                this.DataLayer.Origin = new Fennerel.DataLayers.Point((double)this.Origin.X, (double)this.Origin.Y);
                this.DataLayer.Radii = this.Radii;
                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, Undo.UndoMode.All));
            }
        }
        /// <summary>
        /// The line-type enum is stored as its int value and cast back to LineType in the reverse
        /// direction.
        /// </summary>
        private void CircleWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.LineType = (int)this.LineType;
            }
        }
        /// <summary>
        /// The float line width is widened to double for storage and narrowed back to float in the
        /// reverse direction.
        /// </summary>
        private void CircleWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.LineWidth = (double)this.LineWidth;
            }
        }
        private void CircleWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FillColor = new Fennerel.DataLayers.Color((int)this.FillColor.A, (int)this.FillColor.R, (int)this.FillColor.G, (int)this.FillColor.B);
            }
        }
        private void CircleWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.StrokeColor = new Fennerel.DataLayers.Color((int)this.StrokeColor.A, (int)this.StrokeColor.R, (int)this.StrokeColor.G, (int)this.StrokeColor.B);
            }
        }
        /// <summary>
        /// OriginSize is converted to a DataLayers.Size with double width and height; the reverse
        /// path builds a LengthSize.
        /// </summary>
        private void CircleWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size((double)this.OriginSize.Width, (double)this.OriginSize.Height);
            }
        }
        private void CircleWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsBackground = this.IsBackground;
            }
        }
        /// <summary>
        /// Selection is mirrored into the data layer; in the other direction, the IsSelected case
        /// also redraws the circle.
        /// </summary>
        private void CircleWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsSelected = this.IsSelected;
            }
        }
        private void WordCircle_TextChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Text = this.Text;
            }
        }


        /// <summary>
        /// Backing field for DataLayer. Only the property setter changes it, so the DataSerializing
        /// and PropertyReplaced subscriptions stay on exactly the current data layer.
        /// </summary>
        CircleDataLayer _DataLayer;
        /// <summary>
        /// 得到数据层
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Fennerel.DataLayers.Lable.CircleDataLayer DataLayer
        {
            get { return _DataLayer; }
            // Assigning the instance that is already held does nothing, which prevents duplicate
            // subscriptions. Otherwise the event args capture the old and new layers before the
            // field changes, the DataSerializing handler moves across, and OnDataLayerReplaced
            // moves the PropertyReplaced handler. Assigning null leaves the circle with no data
            // layer, after which every sync handler is skipped.
            set 
            {
                if (value != _DataLayer)
                {
                    ObjectReplaceEventArgs<CircleDataLayer> e = new ObjectReplaceEventArgs<CircleDataLayer>(_DataLayer, value);
                    if (_DataLayer != null)
                    {
                        this._DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
                    }
                    _DataLayer = value;
                    if (value != null)
                    {
                        value.DataSerializing += new EventHandler(DataLayer_DataSerializing);
                    }
                    OnDataLayerReplaced(e);
                }
            }
        }
        /// <summary>
        /// Raises DataLayerReplaced with the args re-typed to IDataLayer, then moves the
        /// PropertyReplaced subscription. Listeners of DataLayerReplaced therefore run before this
        /// layer is listening to the new data layer.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<CircleDataLayer> e)
        {
            if (this.DataLayerReplaced != null)
            {
                this.DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            }
            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(this.NewObject_PropertyReplaced);
            }
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(this.NewObject_PropertyReplaced);
            }

        }

        /// <summary>
        /// Applies a change reported by the data layer to the matching circle property, chosen by
        /// property name. Origin, Radii, IsSelected and the data-source fields also redraw
        /// GetVisualUpdateRegion. Any property name without a case is ignored. Data-source fields
        /// other than DataSourceName are copied only when a target source already exists, and are
        /// otherwise dropped.
        /// </summary>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (this._DataLayer == null)
            {
                return ;
            }
            switch (e.PropertyName)
            {
                case "AutoAdjectFontSize":
                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                    break;
                case "Precision":
                    this.Precision = this.DataLayer.Precision;
                    break;
                case "PrecisionOfAngle":
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    break;
                case "TableName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                // Three outcomes. If the data layer's name was cleared while the target source
                // still had a name, the target source is dropped. A remaining target source takes
                // the new name. With no target source and a non-empty name, a new TargetDataSource
                // is built from all six data-layer fields. For example, with a data-layer name of
                // "" and a target name of "Orders", TargetDataSource becomes null and no new
                // source is built because the name is empty. The region is redrawn in every
                // outcome.
                case "DataSourceName":
                    if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                        this.TargetDataSource = null;
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                          Fennerel.Data.TargetDataSource source = new Fennerel.Data.TargetDataSource();
                          source.BindingName = this.DataLayer.BindingName;
                          source.TableName = this.DataLayer.TableName;
                          source.ConnectionString = this.DataLayer.ConnectionString;
                          source.TypeName = this.DataLayer.DataSourceType;
                          source.SQLCode = this.DataLayer.SQLCode;
                          source.Name = this.DataLayer.DataSourceName;
                          this.TargetDataSource = source;
                        }
                    }
                    this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                case "BindingName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "FillDataValid":
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    break;
                case "DataFormat":
                    this.DataFormat = this.DataLayer.DataFormat;
                    break;
                case "FillColor":
                    // Rebuilds the System.Drawing color from the four stored channels in A, R, G,
                    // B order.
                    this.FillColor = System.Drawing.Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    break;
                case "StrokeColor":
                    this.StrokeColor = System.Drawing.Color.FromArgb(this.DataLayer.StrokeColor.A, this.DataLayer.StrokeColor.R, this.DataLayer.StrokeColor.G, this.DataLayer.StrokeColor.B);
                    break;
                case "FontColor":
                    this.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    break;
                case "Font":
                    // Size is narrowed from double to float and the int style is cast back to
                    // FontStyle.
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                    break;
                case "Text":
                    this.Text = this.DataLayer.Text;
                    break;
                case "Origin":
                    // The stored double coordinates are rebuilt as a LengthPoint before the
                    // redraw.
                    this.Origin = new LengthPoint(this.DataLayer.Origin.X, this.DataLayer.Origin.Y);
                    this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                case "Radii":
                    this.Radii = DataLayer.Radii;
                    this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                case "IsSelected":
                    this.IsSelected = this.DataLayer.IsSelected;
                    this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                case "IsBackground":
                    this.IsBackground = this.DataLayer.IsBackground;
                    break;
                case "IsLocked":
                    this.IsLocked = this.DataLayer.IsLocked;
                    break;
                // Rebuilds an AlignmentFormat from the stored ints and doubles; the braces scope
                // the local variable to this case.
                case "TextAlignment":
                    {
                        AlignmentFormat format = new AlignmentFormat();
                        format.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                        format.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                        format.Vertical = (VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                        format.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                        this.TextFormat = format;
                    }
                    break;
                case "OriginSize":
                    this.OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    break;
                case "LineType":
                    this.LineType = (LineType)this.DataLayer.LineType;
                    break;
                case "LineWidth":
                    this.LineWidth = (float)this.DataLayer.LineWidth;
                    break;
            }
        }

        /// <summary>
        /// Raised by OnDataLayerReplaced with the old and new data layers typed as IDataLayer.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;
        /// <summary>
        /// Returns a fresh, unfilled CircleDataLayer on every call; BuildDataLayer uses it only
        /// when no data layer is attached.
        /// </summary>
        public CircleDataLayer NewDataLayer()
        {
            return new CircleDataLayer();
        }

        /// <summary>
        /// Creates a data layer if none is attached, then overwrites its fields with the circle's
        /// current values. No undo step wraps these writes. Precision and PrecisionOfAngle are not
        /// among the fields copied here, so they reach the data layer only through their change
        /// handlers. If there is still no data layer after creation, it returns without copying
        /// anything.
        /// </summary>
        public void BuildDataLayer()
        {
            if (DataLayer == null)
            {
                DataLayer = NewDataLayer();
            }
            if (DataLayer == null)
            {
                return;
            }
            DataLayer.FillDataValid = this.FillDataValid;
            DataLayer.DataFormat = this.DataFormat;
            // Data-source fields come from the target source when there is one and are otherwise
            // set to empty strings, the same rule as UpdateDataLayerDataSource.
            if (this.TargetDataSource != null)
            {
                this.DataLayer.DataSourceName = this.TargetDataSource.Name;
                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;
            }
            else
            {
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
            }
            DataLayer.Text = this.Text;
            DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
            DataLayer.Origin = new Fennerel.DataLayers.Point((double)this.Origin.X, (double)this.Origin.Y);
            DataLayer.Radii = this.Radii;
            DataLayer.IsSelected = this.IsSelected;
            DataLayer.OriginSize = new Fennerel.DataLayers.Size((double)this.OriginSize.Width, (double)this.OriginSize.Height);
            Alignment alignment = new Alignment((int)this.TextFormat.Horizontal, (double)this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, (double)this.TextFormat.VerticalBlank);
            DataLayer.TextAlignment = alignment;
            DataLayer.IsLocked = this.IsLocked;
            DataLayer.IsBackground = this.IsBackground;
            DataLayer.LineWidth = this.LineWidth;
            DataLayer.LineType = (int)this.LineType;
            DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
            DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
            DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
        }

        /// <summary>
        /// The reverse of BuildDataLayer: loads the stored fields from the data layer into the
        /// circle, with IsConstructing set to true while this runs. Circle assignments that raise
        /// change events send their values back to the data layer through the handlers above. Any
        /// exception is shown in a message box and not rethrown, and fields already assigned before
        /// the failure keep their new values.
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {
                this.IsConstructing = true;
                if (this.DataLayer != null)
                {
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    this.DataFormat = this.DataLayer.DataFormat;
                    // Replaces three specific stored data-source names with fixed substitute names
                    // before the target source is built or updated, so the target source receives
                    // the substitute name. Any other name is left as it is.
                    if (this.DataLayer.DataSourceName == "己卖出的定贝")
                    {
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
                    // With no target source, a new one is created only when the stored name is
                    // non-empty. An existing target source has all six fields overwritten from the
                    // data layer, including an empty name.
                    if (this.TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                          Fennerel.Data.TargetDataSource source = new Fennerel.Data.TargetDataSource();
                          source.BindingName = DataLayer.BindingName;
                          source.TableName = DataLayer.TableName;
                          source.ConnectionString = DataLayer.ConnectionString;
                          source.TypeName = DataLayer.DataSourceType;
                          source.SQLCode = DataLayer.SQLCode;
                          source.Name = DataLayer.DataSourceName;
                          this.TargetDataSource = source;
                        }
                    }
                    else
                    {
                        this.TargetDataSource.BindingName = DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                    }
                    this.Text = this.DataLayer.Text;
                    this.FillColor = System.Drawing.Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    this.StrokeColor = System.Drawing.Color.FromArgb(this.DataLayer.StrokeColor.A, this.DataLayer.StrokeColor.R, this.DataLayer.StrokeColor.G, this.DataLayer.StrokeColor.B);
                    this.LineWidth = (float)this.DataLayer.LineWidth;
                    this.LineType = (LineType)this.DataLayer.LineType;
                    this.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                    this.Origin = new LengthPoint(this.DataLayer.Origin.X, this.DataLayer.Origin.Y);
                    // The radius passes through float before becoming double again, so it keeps
                    // only float precision; a stored 0.1, for example, becomes
                    // 0.10000000149011612.
                    this.Radii = (double)(float)this.DataLayer.Radii;
                    this.IsSelected = this.DataLayer.IsSelected;
                    this.IsBackground = this.DataLayer.IsBackground;
                    this.IsLocked = this.DataLayer.IsLocked;
                    AlignmentFormat format = new AlignmentFormat();
                    format.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                    format.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                    format.Vertical = (VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                    format.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                    this.TextFormat = format;
                    // Precision, angle precision and the font-size flag are loaded last, after
                    // geometry and formatting.
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    this.Precision = this.DataLayer.Precision;
                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                }
                this.IsConstructing = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

       

        #region IWorkLayer 成员

        /// <summary>
        /// Explicit IWorkLayer access to the same field. The setter uses an "as" cast, so assigning
        /// a data layer of any other type stores null and detaches the current one.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                this.DataLayer = value as CircleDataLayer;
            }
        }

        /// <summary>
        /// Forwards to the typed NewDataLayer, so both return a new CircleDataLayer.
        /// </summary>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        }

        /// <summary>
        /// Backing field for IsConstructing. Its setter is private, so only this class changes the
        /// value, which happens within ConstructWorkLayer.
        /// </summary>
        bool _IsConstructing;
        /// <summary>
        /// 得到或设置一个值，该值表示是否正在构造
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsConstructing
        {
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }

        #endregion
    }
}
