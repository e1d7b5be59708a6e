/*
 * Keeps a diamond-shaped visual element and a DiamondDataLayer in step in both directions. Most of
 * the element's change handlers copy the one changed value, converted to the data layer's own
 * types, into the data layer. The data layer's PropertyReplaced event is handled by one switch
 * that copies the named property back onto the element. BuildDataLayer copies the whole element
 * state into the data layer, and ConstructWorkLayer copies the whole data layer state back onto
 * the element. Interactive operations are bracketed by HandUndoBegin and HandUndoEnd calls on the
 * data layer, and six data source strings are mirrored between the data layer and the element's
 * TargetDataSource.
 */
using System;
using Fennerel.DataLayers;
using Fennerel.Forms.Drawing;
using Fennerel.Forms;
using Fennerel.VectorGraphics;
using System.Windows.Forms;
using System.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual;
using Fennerel.Undo;
using Fennerel.Visual.Elements;
using Fennerel.DataLayers.Lable;
using Fennerel.WorkLayers.Label.Properties;
using Fennerel.Data;
using System.ComponentModel;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// Drawing and interaction come from Visual.Elements.Diamond; this class adds the data layer
    /// link. Geometry is read from and written to Graph only when Graph is a
    /// VectorGraphics.Diamond, so every geometry step below is skipped for any other Graph.
    /// </summary>
    public class DiamondWorkLayer : Fennerel.Visual.Elements.Diamond, IWorkLayer<DiamondDataLayer>
    {
        #region Field
        /// <summary>
        /// Backing field for DataLayer. Assign through the property rather than here, so that the
        /// DataSerializing and PropertyReplaced subscriptions move to the new instance.
        /// </summary>
        private DiamondDataLayer _DataLayer = null;
        /// <summary>
        /// Set true at the start of ConstructWorkLayer and false at its end. It is exposed
        /// read-only through IsConstructing.
        /// </summary>
        private bool _IsConstructing = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds and fills the data layer from the state the base constructor set up, then
        /// attaches one handler per element change event. The parameterless constructor repeats
        /// this same list, so a newly synced property needs its handler added in both places.
        /// </summary>
        public DiamondWorkLayer(PointF location, bool bCreate)
            : base(location, bCreate)
        {
            this.BuildDataLayer();
            this.TextChanged += new EventHandler(this.WordDiamond_TextChanged);
            this.FontChanged += new EventHandler(this.WorkDiamond_FontChanged);
            this.FontColorChanged += new EventHandler(this.WorkDiamond_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(DiamondWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(DiamondWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(DiamondWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(DiamondWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(DiamondWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(DiamondWorkLayer_AngleChanged);
            this.StrokeColorChanged += new EventHandler(DiamondWorkLayer_StrokeColorChanged);
            this.FillColorChanged += new EventHandler(DiamondWorkLayer_FillColorChanged);
            this.LineWidthChanged += new EventHandler(DiamondWorkLayer_LineWidthChanged);
            this.LineTypeChanged += new EventHandler(DiamondWorkLayer_LineTypeChanged);
            // The LocationEventArgs are not used by the handler, which rereads the whole geometry
            // from Graph.
            this.LocationChanged += new EventHandler<LocationEventArgs>(DiamondWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(DiamondWorkLayer_SizeChanged);
            // Replacing TargetDataSource runs UpdateDataLayerDataSource through this handler,
            // which rewrites the six data source strings in the data layer.
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(DiamondWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(DiamondWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(DiamondWorkLayer_DataFormatChanged);
            this.PrecisionChanged += new EventHandler(DiamondWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(DiamondWorkLayer_PrecisionOfAngleChanged);
            this.FilletRadiusChanged += new EventHandler(DiamondWorkLayer_FilletRadiusChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(DiamondWorkLayer_AutoAdjectFontSizeChanged);
        }



        /// <summary>
        /// Each single-value handler here does nothing while DataLayer is null. That can happen
        /// after DataLayer is set to null, or after a data layer of another type is passed through
        /// the IWorkLayer setter.
        /// </summary>
        void DiamondWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
            }
        }

        void DiamondWorkLayer_FilletRadiusChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FilletRadius = this.FilletRadius;
            }
        }

        void DiamondWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
            }
        }

        void DiamondWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Precision = this.Precision;
            }
        }

        void DiamondWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.DataFormat = this.DataFormat;
            }
        }

        /// <summary>
        /// Copies only the flag; the data source strings are synced separately through
        /// UpdateDataLayerDataSource.
        /// </summary>
        void DiamondWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FillDataValid = this.FillDataValid;
            }
        }

        /// <summary>
        /// Moves the subscription to the inner DataSourceChanged event from the outgoing
        /// TargetDataSource to the incoming one, before the base handling runs. A DataSource
        /// replaced inside the current target therefore also resyncs the data layer. Either side
        /// may be null, for example when a target is first assigned or is cleared.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
        {
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }
            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Raised by the TargetDataSource itself, not by this element. The event args are ignored,
        /// and all six strings are recopied from the target.
        /// </summary>
        void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            UpdateDataLayerDataSource();
        }

        void DiamondWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Detaches from the current target's DataSourceChanged before base disposal, so the target
        /// no longer calls back into this disposed element.
        /// </summary>
        public override void Dispose()
        {
            if (this.TargetDataSource != null)
            {
                this.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }
            base.Dispose();
        }

        /// <summary>
        /// Copies Name, BindingName, ConnectionString, TypeName, TableName and SQLCode from
        /// TargetDataSource into the matching data layer fields. With no target, it sets all six
        /// fields to empty strings instead. Either way, the six writes sit between a HandUndoBegin
        /// and a HandUndoEnd carrying the same DataElement_SetDataSource label in OneTime mode.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (this.DataLayer == null)
            {
                return;
            }
            if (this.TargetDataSource != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.OneTime));
                this.DataLayer.DataSourceName = this.TargetDataSource.Name;
                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.OneTime));
            }
            else
            {
                // The cleared branch uses the same label and mode as the filled branch, so both
                // cases are bracketed the same way.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.OneTime));
                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.OneTime));
            }
        }

        void DiamondWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The enum is stored as its underlying int. The PropertyReplaced handler and
                // ConstructWorkLayer cast the int back to Forms.Drawing.LineType, so both sides
                // must use the same enum.
                this.DataLayer.LineType = (int)this.LineType;
            }
        }

        void DiamondWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.LineWidth = this.LineWidth;
            }
        }

        void DiamondWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The System.Drawing color is split into channels. For example, ARGB (255, 0, 128,
                // 255) becomes DataLayers.Color(255, 0, 128, 255), and Color.FromArgb rebuilds it
                // the same way on the reverse path.
                this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
            }
        }

        void DiamondWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
            }
        }

        void DiamondWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Horizontal and vertical alignment enums are stored as ints, and the two blank
                // margins are passed through unchanged. The reverse mapping is in the
                // TextAlignment case and in ConstructWorkLayer.
                Fennerel.DataLayers.Alignment alm = new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);
                this.DataLayer.TextAlignment = alm;
            }
        }

        void DiamondWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsLocked = this.IsLocked;
            }
        }

        void WorkDiamond_FontColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            }
        }

        /// <summary>
        /// Closes the undo bracket opened by OnOperateStart, after the base has finished the
        /// operation. The seven command strings and their labels must match those in
        /// OnOperateStart. A command added to only one of the two switches would leave a
        /// HandUndoBegin without a HandUndoEnd, or the reverse.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);
            if (this.DataLayer != null)
            {
                string cmd = e.OperateInfo.Command;
                // Any other command opens nothing in OnOperateStart, so it closes nothing here
                // either.
                switch (cmd)
                {
                    case "Move":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, UndoMode.None));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, UndoMode.None));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, UndoMode.None));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.None));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, UndoMode.None));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, UndoMode.None));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, UndoMode.None));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// After the base completes an operation, copies the diamond's Origin, Side0 and Side1 into
        /// AnchorPoint, Side0 and Side1 of the data layer. This is done without its own undo
        /// bracket.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            // A Graph of any other type yields null here, and the copy is skipped.
            Fennerel.VectorGraphics.Diamond obj = this.Graph as Fennerel.VectorGraphics.Diamond;
            if (this.DataLayer != null && obj != null)
            {
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(obj.Origin.X, obj.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(obj.Side0.X, obj.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(obj.Side1.X, obj.Side1.Y);
            }
        }

        /// <summary>
        /// Opens the undo bracket before the base runs the operation, so that geometry written
        /// during the operation falls inside the Begin/End pair. The mode is None here, whereas the
        /// direct property handlers use OneTime.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, UndoMode.None));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, UndoMode.None));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, UndoMode.None));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.None));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, UndoMode.None));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, UndoMode.None));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, UndoMode.None));
                        break;
                    default:
                        break;
                }
            }
            // The base call comes after HandUndoBegin, while in OnOperateEnd the base call comes
            // before HandUndoEnd.
            base.OnOperateStart(e);
        }

        void WorkDiamond_FontChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The style is stored as the int value of the FontStyle flags. For example, Bold
                // (1) combined with Italic (2) is stored as 3, and the reverse cast in the Font
                // case restores both flags.
                this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
            }
        }

        /// <summary>
        /// Performs the same setup as the location-based constructor, without a starting position.
        /// </summary>
        public DiamondWorkLayer()
        {
            this.BuildDataLayer();
            this.TextChanged += new EventHandler(this.WordDiamond_TextChanged);
            this.FontChanged += new EventHandler(this.WorkDiamond_FontChanged);
            this.FontColorChanged += new EventHandler(this.WorkDiamond_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(DiamondWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(DiamondWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(DiamondWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(DiamondWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(DiamondWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(DiamondWorkLayer_AngleChanged);
            this.StrokeColorChanged += new EventHandler(DiamondWorkLayer_StrokeColorChanged);
            this.FillColorChanged += new EventHandler(DiamondWorkLayer_FillColorChanged);
            this.LineWidthChanged += new EventHandler(DiamondWorkLayer_LineWidthChanged);
            this.LineTypeChanged += new EventHandler(DiamondWorkLayer_LineTypeChanged);
            this.LocationChanged += new System.EventHandler<LocationEventArgs>(DiamondWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(DiamondWorkLayer_SizeChanged);
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(DiamondWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(DiamondWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(DiamondWorkLayer_DataFormatChanged);
            this.PrecisionChanged += new EventHandler(DiamondWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(DiamondWorkLayer_PrecisionOfAngleChanged);
            this.FilletRadiusChanged += new EventHandler(DiamondWorkLayer_FilletRadiusChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(DiamondWorkLayer_AutoAdjectFontSizeChanged);
        }
        #endregion

        /// <summary>
        /// When the data layer announces serialization, the full element state is copied into it
        /// first. This covers values that have no change handler or that were changed while
        /// DataLayer was detached.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            this.BuildDataLayer();
        }

        /// <summary>
        /// Size, location and angle all change the same three geometry values. Each handler copies
        /// Origin, Side0 and Side1 together, inside a OneTime undo bracket with its own label.
        /// </summary>
        void DiamondWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            Fennerel.VectorGraphics.Diamond obj = this.Graph as Fennerel.VectorGraphics.Diamond;
            if (this.DataLayer != null && obj != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, UndoMode.OneTime));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(obj.Origin.X, obj.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(obj.Side0.X, obj.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(obj.Side1.X, obj.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, UndoMode.OneTime));
            }
        }

        /// <summary>
        /// Same copy as the size handler, under the SetLocation label.
        /// </summary>
        void DiamondWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            Fennerel.VectorGraphics.Diamond obj = this.Graph as Fennerel.VectorGraphics.Diamond;
            if (this.DataLayer != null && obj != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, UndoMode.OneTime));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(obj.Origin.X, obj.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(obj.Side0.X, obj.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(obj.Side1.X, obj.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, UndoMode.OneTime));
            }
        }

        /// <summary>
        /// Same copy under the SetAngle label. A rotation changes the side vectors, not only the
        /// origin.
        /// </summary>
        void DiamondWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            Fennerel.VectorGraphics.Diamond obj = this.Graph as Fennerel.VectorGraphics.Diamond;
            if (this.DataLayer != null && obj != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DiamondWorkLayer_SetAngle, UndoMode.OneTime));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(obj.Origin.X, obj.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(obj.Side0.X, obj.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(obj.Side1.X, obj.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DiamondWorkLayer_SetAngle, UndoMode.OneTime));
            }
        }

        /// <summary>
        /// LengthSize width and height are copied into a DataLayers.Size. The reverse path rebuilds
        /// a LengthSize from the same two numbers.
        /// </summary>
        void DiamondWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            }
        }

        void DiamondWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsBackground = this.IsBackground;
            }
        }

        void DiamondWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsSelected = this.IsSelected;
            }
        }

        /// <summary>
        /// Text is copied as is; a null or empty value is passed through unchanged.
        /// </summary>
        void WordDiamond_TextChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Text = this.Text;
            }
        }

        #region IWorkLayer<DiamondDataLayer> 成员
        /// <summary>
        /// Hidden from property grids. The setter is the only place that moves event subscriptions
        /// between data layer instances.
        /// </summary>
        [Browsable(false)]
        public DiamondDataLayer DataLayer
        {
            get { return this._DataLayer; }
            set
            {
                // Assigning the instance already held does nothing, so no events are raised and no
                // subscriptions are duplicated.
                if (value != this._DataLayer)
                {
                    // The args are built before the field is overwritten, so that they capture the
                    // outgoing instance as OldObject.
                    ObjectReplaceEventArgs<DiamondDataLayer> arg = new ObjectReplaceEventArgs<DiamondDataLayer>(this._DataLayer, value);
                    if (this._DataLayer != null)
                    {
                        this._DataLayer.DataSerializing -= this.DataLayer_DataSerializing;
                    }
                    this._DataLayer = value;
                    if (this._DataLayer != null)
                    {
                        this._DataLayer.DataSerializing += this.DataLayer_DataSerializing;
                    }
                    // Raises DataLayerReplaced and moves the PropertyReplaced subscription, in
                    // that order.
                    this.OnDataLayerReplaced(arg);
                }
            }
        }

        /// <summary>
        /// Listeners receive the replacement typed as IDataLayer. They are notified before
        /// PropertyReplaced is moved, so at that moment the new data layer's property changes are
        /// not yet routed back to this element.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<DiamondDataLayer> e)
        {
            if (DataLayerReplaced != null)
            {
                DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            }
            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= NewObject_PropertyReplaced;
            }
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += NewObject_PropertyReplaced;
            }
        }

        /// <summary>
        /// Copies one data layer property, named by e.PropertyName, back onto the element,
        /// converting types the reverse way from the handlers above. Cases that touch
        /// TargetDataSource, the selection or the geometry also request a redraw of the element's
        /// region. Names not listed fall through to the default and are ignored.
        /// </summary>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // Guards against a notification arriving when no data layer is attached.
            if (this._DataLayer == null)
            {
                return;
            }
            string propName = e.PropertyName;
            switch (propName)
            {
                case "AutoAdjectFontSize":
                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                    break;
                case "FilletRadius":
                    this.FilletRadius = this.DataLayer.FilletRadius;
                    break;
            	case "Precision":
                    this.Precision = this.DataLayer.Precision;
                    break;
                case "PrecisionOfAngle":
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    break;
                // Data source string cases update the existing target only; with no target they do
                // nothing. The exception is DataSourceName, which can create or drop the target.
                case "TableName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                // The data source name decides whether a target exists. Example: a target named
                // "Orders" and a data layer name that becomes empty drops the target. With no
                // target and a non-empty name, a new target is built from all six data layer
                // fields. Otherwise the existing target is renamed and redrawn.
                case "DataSourceName":
                    // The target is dropped only when the data layer name is null or empty and the
                    // target's own name is not. A target whose name is already empty is kept and
                    // renamed below.
                    if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                        this.TargetDataSource = null;
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    else if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                    {
                        // All six fields are copied before the target is assigned, so the new
                        // target is complete at the moment TargetDataSource changes.
                        TargetDataSource source = new TargetDataSource();
                        source.BindingName = this.DataLayer.BindingName;
                        source.TableName = this.DataLayer.TableName;
                        source.ConnectionString = this.DataLayer.ConnectionString;
                        source.TypeName = this.DataLayer.DataSourceType;
                        source.SQLCode = this.DataLayer.SQLCode;
                        source.Name = this.DataLayer.DataSourceName;
                        this.TargetDataSource = source;
                    }
                    break;
                case "BindingName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "FillDataValid":
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    break;
                case "DataFormat":
                    this.DataFormat = this.DataLayer.DataFormat;
                    break;
                // Channels are rebuilt with Color.FromArgb, undoing the split made in the
                // FillColor handler.
                case "FillColor":
                    this.FillColor = System.Drawing.Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    break;
                case "StrokeColor":
                    this.StrokeColor = System.Drawing.Color.FromArgb(this.DataLayer.StrokeColor.A, this.DataLayer.StrokeColor.R, this.DataLayer.StrokeColor.G, this.DataLayer.StrokeColor.B);
                    break;
                case "FontColor":
                    this.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    break;
                case "Font":
                    // A new System.Drawing.Font is built from family name, size narrowed to float,
                    // and the int cast back to FontStyle flags.
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                    break;
                case "Text":
                    this.Text = this.DataLayer.Text;
                    break;
                // Besides setting IsSelected, this case also requests a redraw of the region.
                case "IsSelected":
                    this.IsSelected = this.DataLayer.IsSelected;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                // The geometry cases write the X and Y components straight into the diamond's
                // Origin, Side0 and Side1, and then request a redraw. No element change event is
                // raised by these writes.
                case "AnchorPoint":
                    {
                        Fennerel.VectorGraphics.Diamond obj = this.Graph as Fennerel.VectorGraphics.Diamond;
                        if (obj != null)
                        {
                            obj.Origin.X = this.DataLayer.AnchorPoint.X;
                            obj.Origin.Y = this.DataLayer.AnchorPoint.Y;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                case "Side0":
                    {
                        Fennerel.VectorGraphics.Diamond obj = this.Graph as Fennerel.VectorGraphics.Diamond;
                        if (obj != null)
                        {
                            obj.Side0.X = this.DataLayer.Side0.X;
                            obj.Side0.Y = this.DataLayer.Side0.Y;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                case "Side1":
                    {
                        Fennerel.VectorGraphics.Diamond obj = this.Graph as Fennerel.VectorGraphics.Diamond;
                        if (obj != null)
                        {
                            obj.Side1.X = this.DataLayer.Side1.X;
                            obj.Side1.Y = this.DataLayer.Side1.Y;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                case "IsBackground":
                    this.IsBackground = this.DataLayer.IsBackground;
                    break;
                case "IsLocked":
                    this.IsLocked = this.DataLayer.IsLocked;
                    break;
                // Rebuilds an AlignmentFormat from the stored ints and blanks, casting the blanks
                // to float. The whole format is assigned at once.
                case "TextAlignment":
                    {
                        Fennerel.Forms.Drawing.AlignmentFormat alm = new AlignmentFormat();
                        alm.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                        alm.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                        alm.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                        alm.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                        this.TextFormat = alm;
                    }
                    break;
                // The LengthSize is rebuilt from the stored width and height.
                case "OriginSize":
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    break;
                case "LineType":
                    this.LineType = (Fennerel.Forms.Drawing.LineType)this.DataLayer.LineType;
                    break;
                case "LineWidth":
                    this.LineWidth = (float)this.DataLayer.LineWidth;
                    break;
                // Unlisted property names are ignored. A newly synced property needs its own case
                // here.
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns a fresh, empty data layer on each call. BuildDataLayer fills it.
        /// </summary>
        public DiamondDataLayer NewDataLayer()
        {
            return new DiamondDataLayer();
        }

        /// <summary>
        /// Creates a data layer if none is attached, then copies the element state into it: data
        /// source strings, line and fill styling, text and font, geometry, selection, size,
        /// alignment, lock, background, fillet radius and font auto-adjust. The copy uses no undo
        /// bracket. It runs from both constructors and again before each serialization.
        /// </summary>
        public void BuildDataLayer()
        {
            // Assigning through the property attaches the DataSerializing and PropertyReplaced
            // handlers to the new instance.
            if (this.DataLayer == null)
            {
                this.DataLayer = this.NewDataLayer();
            }
            if (this.DataLayer == null)
            {
                return;
            }
            this.DataLayer.FillDataValid = this.FillDataValid;
            this.DataLayer.DataFormat = this.DataFormat;
            // Uses the same six-field mapping as UpdateDataLayerDataSource, but without
            // HandUndoBegin or HandUndoEnd.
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
                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";
            }

            this.DataLayer.LineWidth = this.LineWidth;
            this.DataLayer.LineType = (int)this.LineType;
            this.DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
            this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
            this.DataLayer.Text = this.Text;
            this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
            // Geometry is copied only when Graph is a VectorGraphics.Diamond; otherwise the data
            // layer keeps whatever geometry it already held.
            Fennerel.VectorGraphics.Diamond obj = this.Graph as Fennerel.VectorGraphics.Diamond;
            if (obj != null)
            {
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(obj.Origin.X, obj.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(obj.Side0.X, obj.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(obj.Side1.X, obj.Side1.Y);
            }
            this.DataLayer.IsSelected = this.IsSelected;
            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            this.DataLayer.TextAlignment = new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);
            this.DataLayer.IsLocked = this.IsLocked;
            this.DataLayer.IsBackground = this.IsBackground;
            this.DataLayer.FilletRadius = this.FilletRadius;
            this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
        }

        /// <summary>
        /// Applies the attached data layer's full state to the element, in the reverse direction
        /// from BuildDataLayer. IsConstructing is true for the duration. Any exception is caught
        /// and its message is shown in a message box.
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {
                // Set before any property is applied, so code reading IsConstructing during this
                // method sees true.
                this.IsConstructing = true;
                if (this.DataLayer != null)
                {
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    this.DataFormat = this.DataLayer.DataFormat;
                    // Three specific stored data source names are mapped to replacement names
                    // before the target is built or updated. Any other name is left unchanged.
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
                    // With no target, one is created only when the stored name is non-empty, so a
                    // data layer with an empty name leaves the element unbound.
                    if (this.TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            TargetDataSource source = new TargetDataSource();
                            source.BindingName = this.DataLayer.BindingName;
                            source.TableName = this.DataLayer.TableName;
                            source.ConnectionString = this.DataLayer.ConnectionString;
                            source.TypeName = this.DataLayer.DataSourceType;
                            source.SQLCode = this.DataLayer.SQLCode;
                            source.Name = this.DataLayer.DataSourceName;
                            this.TargetDataSource = source;
                        }
                    }
                    else
                    {
                        // With an existing target, all six fields are overwritten from the data
                        // layer, including Name, even when the stored name is empty.
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                    }
                    // Each assignment below can raise the matching element change event. Its
                    // handler then writes the same value back into the data layer.
                    this.Text = this.DataLayer.Text;
                    this.FillColor = System.Drawing.Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    this.StrokeColor = System.Drawing.Color.FromArgb(this.DataLayer.StrokeColor.A, this.DataLayer.StrokeColor.R, this.DataLayer.StrokeColor.G, this.DataLayer.StrokeColor.B);
                    this.LineWidth = (float)this.DataLayer.LineWidth;
                    this.LineType = (Fennerel.Forms.Drawing.LineType)this.DataLayer.LineType;
                    this.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                    this.IsSelected = this.DataLayer.IsSelected;
                    // Geometry goes straight into the diamond's vectors, the same way as the
                    // PropertyReplaced geometry cases, without the size, location or angle
                    // handlers.
                    Fennerel.VectorGraphics.Diamond obj = this.Graph as Fennerel.VectorGraphics.Diamond;
                    if (obj != null)
                    {
                        obj.Origin.X = this.DataLayer.AnchorPoint.X;
                        obj.Origin.Y = this.DataLayer.AnchorPoint.Y;
                        obj.Side0.X = this.DataLayer.Side0.X;
                        obj.Side0.Y = this.DataLayer.Side0.Y;
                        obj.Side1.X = this.DataLayer.Side1.X;
                        obj.Side1.Y = this.DataLayer.Side1.Y;
                    }
                    this.IsLocked = this.DataLayer.IsLocked;
                    Fennerel.Forms.Drawing.AlignmentFormat alm = new AlignmentFormat();
                    alm.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                    alm.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                    alm.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                    alm.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                    this.TextFormat = alm;
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    this.IsBackground = this.DataLayer.IsBackground;
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    this.Precision = this.DataLayer.Precision;
                    this.FilletRadius = this.DataLayer.FilletRadius;
                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                }
                // Reached only when no exception is thrown.
                this.IsConstructing = false;
            }
            catch (Exception ex)
            {
                // The error is shown to the user and not rethrown. Callers cannot tell a failed
                // construction from a successful one.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region IWorkLayer 成员

        /// <summary>
        /// Non-generic IWorkLayer access to the same DataLayer property.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                // A data layer that is not a DiamondDataLayer becomes null here, which detaches
                // the current data layer through the setter.
                this.DataLayer = value as DiamondDataLayer;
            }
        }

        /// <summary>
        /// Raised from OnDataLayerReplaced with the old and new data layers typed as IDataLayer.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<Fennerel.DataLayers.IDataLayer>> DataLayerReplaced;
        /// <summary>
        /// Forwards to the typed NewDataLayer, so both interfaces return a fresh DiamondDataLayer.
        /// </summary>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        }

        /// <summary>
        /// Read-only to other classes; it changes only inside ConstructWorkLayer.
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get { return this._IsConstructing; }
            private set { this._IsConstructing = value; }
        }
        #endregion
    }
}
