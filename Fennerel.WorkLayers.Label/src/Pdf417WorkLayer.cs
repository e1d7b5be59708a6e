/*
 * Keeps a PDF417 barcode element on a label canvas in sync with a Pdf417DataLayer, a separate data
 * object that holds the same settings. Edits on the visual side are pushed into the data layer
 * through per-property change handlers. Edits to the data layer come back through its
 * PropertyReplaced event and are applied to the visual element by property name. BuildDataLayer
 * copies every setting from the visual element to the data layer, and ConstructWorkLayer copies
 * them the other way when a layer is loaded. Geometry edits and data source changes are wrapped in
 * HandUndoBegin/HandUndoEnd pairs so each one becomes a single undo step.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Fennerel.DataLayers.Lable;
using Fennerel.Visual.Elements;
using Fennerel.Visual;
using Fennerel.Data;
using Fennerel.VectorGraphics;
using Fennerel.Measurement;
using Fennerel.Undo;
using IDataLayer = Fennerel.DataLayers.IDataLayer;
namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// Adds the data layer link to the VisualPdf417 drawing behaviour it inherits and exposes that
    /// link through IWorkLayer&lt;Pdf417DataLayer&gt;.
    /// </summary>
    public class Pdf417WorkLayer : VisualPdf417,IWorkLayer<Pdf417DataLayer>
    {
        /// <summary>
        /// Backing field for DataLayer. Assign it only through the DataLayer property, so the
        /// DataSerializing and PropertyReplaced subscriptions move with it.
        /// </summary>
        private Pdf417DataLayer _DataLayer;

        /// <summary>
        /// True only while ConstructWorkLayer is copying data layer values into this element.
        /// Pdf417WorkLayer_FixedSizeChanged checks it so that loading does not record an undo step.
        /// </summary>
        private  bool _IsConstructing=false;

        /// <summary>
        /// BuildDataLayer runs before any handler is attached, so the data layer already exists and
        /// is filled when the first change event can reach a handler. The parameterless constructor
        /// below attaches the same set of handlers.
        /// </summary>
        public Pdf417WorkLayer(PointF location, bool bCreate)
            : base(location,bCreate)
        {
            // Creates the data layer on first use and copies the element's current state into it.
            this.BuildDataLayer();
            //部分事件
            this.IsSelectedChanged += new EventHandler(Pdf417WorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(Pdf417WorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(Pdf417WorkLayer_IsLockedChanged);
            this.OriginSizeChanged += new EventHandler(Pdf417WorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(Pdf417WorkLayer_AngleChanged);
            this.BackgroundColorChanged += new EventHandler(AutoPdf417WorkLayer_FillColorChanged);
            this.ForegroundColorChanged += new EventHandler(Pdf417WorkLayer_ForegroundColorChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(AutoPdf417WorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(AutoPdf417WorkLayer_SizeChanged);
            this.TextChanged += new EventHandler(Pdf417WorkLayer_RawCodeChanged);
            this.ErrorCorrectChanged += new EventHandler(Pdf417WorkLayer_ErrorCorrectChanged);
            this.BarWidthRatioChanged += new EventHandler(Pdf417WorkLayer_BarWidthRatioChanged);
            this.ModuleWidthChanged += new EventHandler(Pdf417WorkLayer_ModuleWidthChanged);
            this.ColumnsChanged += new EventHandler(Pdf417WorkLayer_ColumnsChanged);
            this.RowsChanged += new EventHandler(Pdf417WorkLayer_RowsChanged);
            this.IsFixedSizeChanged += new EventHandler(Pdf417WorkLayer_FixedSizeChanged);


            // Replacing the TargetDataSource object is handled here. Replacing the source inside
            // an existing TargetDataSource is handled through NewObject_DataSourceChanged, which
            // OnDataSourceChanged wires up.
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(Pdf417WorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(Pdf417WorkLayer_FillDataValidChanged);

            // The remaining subscriptions forward each setting to the matching data layer
            // property. Each handler returns without doing anything while DataLayer is null.
            this.BaseStringChanged += new EventHandler(Pdf417WorkLayer_BaseStringChanged);
            this.RuleStringChanged += new EventHandler(Pdf417WorkLayer_RuleStringChanged);

            this.PrecisionChanged += new EventHandler(Pdf417WorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(Pdf417WorkLayer_PrecisionOfAngleChanged);
        }

        /// <summary>
        /// Copies the angle precision into the data layer. NewObject_PropertyReplaced handles the
        /// reverse direction.
        /// </summary>
        void Pdf417WorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
            }
        }

        /// <summary>
        /// Copies the length precision into the data layer. Unlike most settings, BuildDataLayer
        /// does not copy it, so this handler is the only path for it from this class to the data
        /// layer.
        /// </summary>
        void Pdf417WorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Precision = this.Precision;
            }
        }

        /// <summary>
        /// ModuleWidth is also written when geometry changes, in NotifyOperateOver and
        /// AutoPdf417WorkLayer_SizeChanged.
        /// </summary>
        void Pdf417WorkLayer_ModuleWidthChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.ModuleWidth = this.ModuleWidth;
            }
        }

        /// <summary>
        /// Mirrors the FillDataValid flag into the data layer.
        /// </summary>
        void Pdf417WorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FillDataValid = this.FillDataValid;
            }
        }

        /// <summary>
        /// Moves the subscription to the inner DataSourceChanged event from the outgoing
        /// TargetDataSource to the incoming one. This is done before the base call, so a stale
        /// TargetDataSource can no longer call UpdateDataLayerDataSource. Either argument may be
        /// null when a source is first set or when it is cleared.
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
        /// Fires when the source inside the currently attached TargetDataSource is replaced. It
        /// re-copies the binding fields into the data layer.
        /// </summary>
        void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            this.UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Fires when the whole TargetDataSource object is replaced on this element, including
        /// being set to null.
        /// </summary>
        void Pdf417WorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            this.UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Only the handler on the TargetDataSource attached at disposal time is removed. An object
        /// that was replaced earlier was already detached in OnDataSourceChanged.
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
        /// Copies the six data source fields from TargetDataSource into the data layer inside one
        /// begin/end pair, so one undo restores all six together. With no TargetDataSource, all six
        /// are set to empty strings, which the data layer then treats as no binding.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (this.DataLayer == null)
            {
                return;
            }
            if (this.TargetDataSource != null)
            {
                // BeforeAndAfterOperating is used for property-style changes made in one call. The
                // interactive operations further down use AfterOperating.
                this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.BeforeAndAfterOperating));

                this.DataLayer.DataSourceName = this.TargetDataSource.Name;
                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;

                this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.BeforeAndAfterOperating));
            }
            else
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.BeforeAndAfterOperating));

                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";

                this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.BeforeAndAfterOperating));
            }
        }

        /// <summary>
        /// Converts the System.Drawing background colour into the data layer's own colour type,
        /// channel by channel in A, R, G, B order. For example, ARGB 255,0,0,0 becomes
        /// Color(255,0,0,0).
        /// </summary>
        void AutoPdf417WorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.BackgroundColor = new Fennerel.DataLayers.Color(this.BackgroundColor.A,
                   this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            }
        }

        /// <summary>
        /// Copies the original size across as a width and height pair in the data layer's own size
        /// type.
        /// </summary>
        void Pdf417WorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            }
        }

        /// <summary>
        /// Mirrors the lock flag into the data layer.
        /// </summary>
        void Pdf417WorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsLocked = this.IsLocked;
            }
        }

        /// <summary>
        /// Closes the undo record that OnOperateStart opened for the same command name. The base
        /// handler runs first, so the element's final geometry is in place before the record is
        /// closed. Commands not in this list open and close nothing.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);

            if (this.DataLayer != null)
            {
                string strCommand = e.OperateInfo.Command;
                // Each command name listed here must match its case in OnOperateStart. Otherwise a
                // begin is left without an end, or an end is sent without a begin.
                switch (strCommand)
                {
                    case "Move":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.AfterOperating));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.AfterOperating));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.AfterOperating));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.AfterOperating));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.AfterOperating));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.AfterOperating));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.AfterOperating));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Runs after an interactive operation finishes. It writes the resulting rectangle into the
        /// data layer as an origin plus two side vectors, which together describe a rotated or
        /// sheared parallelogram.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);

            if (this.DataLayer != null)
            {
                // ContainRectangle.Origin is stored as AnchorPoint. Side0 and Side1 keep their
                // names in the data layer.
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                //为兼容予Pdf417编码的文件
                this.DataLayer.ModuleWidth = this.ModuleWidth;
            }
        }

        /// <summary>
        /// Opens an undo record for each recognised interactive command before the base class
        /// starts changing geometry. This way the data layer can capture the state before the
        /// change, and OnOperateEnd closes the record afterwards.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The switch needs the same command strings as OnOperateEnd: Move, Control,
                // Mirror, MoveRotateOrigin, Rotate, Shear and Zoom.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.AfterOperating));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.AfterOperating));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.AfterOperating));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.AfterOperating));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.AfterOperating));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.AfterOperating));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.AfterOperating));
                        break;
                    default:
                        break;
                }
            }
            // The base call comes after the undo begin, unlike OnOperateEnd where the base call
            // comes first.
            base.OnOperateStart(e);
        }


        /// <summary>
        /// Parameterless constructor. It does the same setup as the location constructor: build the
        /// data layer first, then attach the same handlers.
        /// </summary>
        public Pdf417WorkLayer():base()
        {
            // Runs before any handler is attached, for the same reason as in the other
            // constructor.
            this.BuildDataLayer();
            //部分事件
            this.IsSelectedChanged += new EventHandler(Pdf417WorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(Pdf417WorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(Pdf417WorkLayer_IsLockedChanged);
            this.OriginSizeChanged += new EventHandler(Pdf417WorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(Pdf417WorkLayer_AngleChanged);
            this.BackgroundColorChanged += new EventHandler(AutoPdf417WorkLayer_FillColorChanged);
            this.ForegroundColorChanged += new EventHandler(Pdf417WorkLayer_ForegroundColorChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(AutoPdf417WorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(AutoPdf417WorkLayer_SizeChanged);
            this.TextChanged += new EventHandler(Pdf417WorkLayer_RawCodeChanged);
            this.ErrorCorrectChanged += new EventHandler(Pdf417WorkLayer_ErrorCorrectChanged);
            this.BarWidthRatioChanged += new EventHandler(Pdf417WorkLayer_BarWidthRatioChanged);
            this.ModuleWidthChanged += new EventHandler(Pdf417WorkLayer_ModuleWidthChanged);
            this.ColumnsChanged += new EventHandler(Pdf417WorkLayer_ColumnsChanged);
            this.RowsChanged += new EventHandler(Pdf417WorkLayer_RowsChanged);
            this.IsFixedSizeChanged += new EventHandler(Pdf417WorkLayer_FixedSizeChanged);


            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(Pdf417WorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(Pdf417WorkLayer_FillDataValidChanged);

            this.BaseStringChanged += new EventHandler(Pdf417WorkLayer_BaseStringChanged);
            this.RuleStringChanged += new EventHandler(Pdf417WorkLayer_RuleStringChanged);

            this.PrecisionChanged += new EventHandler(Pdf417WorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(Pdf417WorkLayer_PrecisionOfAngleChanged);
        }

        /// <summary>
        /// Records a fixed-size change as one undo step that holds both the flag and the current
        /// fixed dimensions. During ConstructWorkLayer it returns at once, because the values are
        /// being read from the data layer and writing them back would record a spurious undo step.
        /// </summary>
        void Pdf417WorkLayer_FixedSizeChanged(object sender, EventArgs e)
        {
            if (IsConstructing)
            {
                return;
            }
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.Pdf417WorkLayer_SetFixedSize, UndoMode.BeforeAndAfterOperating));

                this.DataLayer.IsFixedSize = this.IsFixedSize;
                // The dimensions come from InlinePdf417. When that is null, only the flag is
                // stored and the data layer keeps its previous FixedSize.
                if (this.InlinePdf417 != null)
                {
                    this.DataLayer.FixedSize = new Fennerel.DataLayers.Size(this.InlinePdf417.FixedSize.Width, this.InlinePdf417.FixedSize.Height);

                }

                this.DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.Pdf417WorkLayer_SetFixedSize, UndoMode.BeforeAndAfterOperating));
            }

        }

        /// <summary>
        /// The data layer raises DataSerializing before it writes itself out. Calling
        /// BuildDataLayer at that point refreshes every copied field from the visual element, so
        /// the saved data matches what is shown.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            this.BuildDataLayer();
        }

        /// <summary>
        /// Mirrors the row count into the data layer.
        /// </summary>
        void Pdf417WorkLayer_RowsChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Rows = this.Rows;
            }
        }

        /// <summary>
        /// Mirrors the column count into the data layer.
        /// </summary>
        void Pdf417WorkLayer_ColumnsChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Columns = this.Columns;
            }
        }

        /// <summary>
        /// Mirrors the bar width ratio into the data layer. The reverse path in
        /// NewObject_PropertyReplaced casts it back to int.
        /// </summary>
        void Pdf417WorkLayer_BarWidthRatioChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.BarWidthRatio = this.BarWidthRatio;
            }
        }

        /// <summary>
        /// Mirrors the error correction setting into the data layer.
        /// </summary>
        void Pdf417WorkLayer_ErrorCorrectChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.ErrorCorrect = this.ErrorCorrect;
            }
        }

        /// <summary>
        /// Mirrors RuleString into the data layer.
        /// </summary>
        void Pdf417WorkLayer_RuleStringChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.RuleString = this.RuleString;
            }
        }

        /// <summary>
        /// Mirrors BaseString into the data layer.
        /// </summary>
        void Pdf417WorkLayer_BaseStringChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.BaseString = this.BaseString;
            }
        }

        /// <summary>
        /// The element's Text is stored in the data layer under the name Code. This handler is
        /// attached to TextChanged, and ConstructWorkLayer reads Code back into Text.
        /// </summary>
        void Pdf417WorkLayer_RawCodeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Code = this.Text;
            }
        }

        /// <summary>
        /// Converts the foreground colour channel by channel in A, R, G, B order, in the same way
        /// as the background colour handler.
        /// </summary>
        void Pdf417WorkLayer_ForegroundColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.ForegroundColor = new Fennerel.DataLayers.Color(this.ForegroundColor.A, this.ForegroundColor.R, this.ForegroundColor.G, this.ForegroundColor.B);
            }
        }

        /// <summary>
        /// A size change rewrites all three geometry values and ModuleWidth inside one begin/end
        /// pair, so a single undo restores both the rectangle and the module width.
        /// </summary>
        void AutoPdf417WorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.WorkLayer_SetSize, UndoMode.BeforeAndAfterOperating));

                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                //为兼容予Pdf417编码的文件
                this.DataLayer.ModuleWidth = this.ModuleWidth;

                this.DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.WorkLayer_SetSize, UndoMode.BeforeAndAfterOperating));

            }
        }

        /// <summary>
        /// Even a plain move rewrites the origin and both side vectors. The data layer stores only
        /// this combined form, so the whole rectangle is copied each time.
        /// </summary>
        void AutoPdf417WorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.WorkLayer_SetLocation, UndoMode.BeforeAndAfterOperating));

                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.WorkLayer_SetLocation, UndoMode.BeforeAndAfterOperating));
            }
        }

        /// <summary>
        /// Rotation changes the side vectors rather than storing an angle, so the angle is stored
        /// by copying the rectangle. For example, after a 90 degree turn Side0 would point along
        /// what Side1 pointed along before.
        /// </summary>
        void Pdf417WorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.Pdf417WorkLayer_SetAngle, UndoMode.BeforeAndAfterOperating));

                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.Pdf417WorkLayer_SetAngle, UndoMode.BeforeAndAfterOperating));

            }
        }

        /// <summary>
        /// Mirrors the background-layer flag into the data layer.
        /// </summary>
        void Pdf417WorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsBackground = this.IsBackground;
            }
        }

        /// <summary>
        /// Mirrors the selection state into the data layer. The reverse path in
        /// NewObject_PropertyReplaced also requests a redraw.
        /// </summary>
        void Pdf417WorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsSelected = this.IsSelected;
            }
        }

        #region IWorkLayer<Pdf417DataLayer> 成员

        /// <summary>
        /// Hidden from the property grid. Assigning the same instance does nothing. A new instance
        /// has the DataSerializing handler moved onto it before the replacement is announced.
        /// </summary>
        [Browsable(false)]
        public Pdf417DataLayer DataLayer
        {
            get
            {
                return _DataLayer;
            }
            set
            {
                if (value != _DataLayer)
                {
                    // The event arguments are built before the field changes, so they hold the old
                    // and new objects in that order.
                    ObjectReplaceEventArgs<Pdf417DataLayer> e = new ObjectReplaceEventArgs<Pdf417DataLayer>(_DataLayer, value);
                    if (_DataLayer != null)
                    {
                        // Detaching first keeps a replaced data layer from calling BuildDataLayer
                        // on this element the next time it is saved.
                        _DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
                    }
                    _DataLayer = value;
                    //加载DataSerializing事件
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);
                    }
                    // Also moves the PropertyReplaced subscription, so that only the current data
                    // layer can push values into this element.
                    this.OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// Announces the replacement to DataLayerReplaced listeners as IDataLayer before the
        /// PropertyReplaced handler is moved. Listeners therefore run while the outgoing layer is
        /// still subscribed. Either side may be null.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<Pdf417DataLayer> e)
        {
            if (this.DataLayerReplaced != null)
            {
                this.DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            }

            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }
        }



        /// <summary>
        /// Applies a data layer change to the visual element by switching on the property name.
        /// Names that are not listed are ignored. Data source fields change only the existing
        /// TargetDataSource and then request a full region refresh. Geometry fields are written
        /// straight into ContainRectangle and also request a refresh.
        /// </summary>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (_DataLayer == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "Precision":
                    this.Precision = this.DataLayer.Precision;
                    break;
                case "PrecisionOfAngle":
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    break;

                //数据源
                case "TableName":
                    // With no TargetDataSource, the changed table name is not kept on the visual
                    // side. It is picked up from the data layer later, when DataSourceName creates
                    // a new TargetDataSource.
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                            this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                            this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                            this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceName":
                    // Clearing the name on the data layer drops the binding. For example, with
                    // TargetDataSource.Name "A" and DataSourceName "", TargetDataSource becomes
                    // null and the empty-name check below then breaks. If both names are already
                    // empty, the existing TargetDataSource is kept and its name is set to "".
                    if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                        this.TargetDataSource = null;
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                            this.GetVisualUpdateRegion(), true, true, true));
                    }
                    else
                    {
                        // With no TargetDataSource and an empty name, there is nothing to bind, so
                        // nothing is created.
                        if (string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            break;
                        }

                        // A non-empty name with no TargetDataSource creates a new one from all six
                        // data layer fields. Those fields must already be set when the name
                        // arrives, because the name is what triggers creation.
                        TargetDataSource targetDataSource = new TargetDataSource();
                        targetDataSource.BindingName = this.DataLayer.BindingName;
                        targetDataSource.TableName = this.DataLayer.TableName;
                        targetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        targetDataSource.TypeName = this.DataLayer.DataSourceType;
                        targetDataSource.SQLCode = this.DataLayer.SQLCode;
                        targetDataSource.Name = this.DataLayer.DataSourceName;
                        // Assigning TargetDataSource goes through OnDataSourceChanged, which
                        // subscribes to the new object.
                        this.TargetDataSource = targetDataSource;
                    }
                    break;
                case "BindingName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;

                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                            this.GetVisualUpdateRegion(), true, true, true));

                    }
                    break;
                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                            this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "FillDataValid":
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    break;
                case "BackgroundColor":
                    // Rebuilds a System.Drawing colour from the data layer's A, R, G and B
                    // components.
                    this.BackgroundColor = Color.FromArgb(this.DataLayer.BackgroundColor.A,
                        this.DataLayer.BackgroundColor.R, this.DataLayer.BackgroundColor.G, this.DataLayer.BackgroundColor.B);
                    break;
                case "ForegroundColor":
                    this.ForegroundColor = Color.FromArgb(this.DataLayer.ForegroundColor.A,
                        this.DataLayer.ForegroundColor.R, this.DataLayer.ForegroundColor.G, this.DataLayer.ForegroundColor.B);
                    break;
                case "Code":
                    // The data layer's Code becomes the element's Text, the reverse of
                    // Pdf417WorkLayer_RawCodeChanged.
                    this.Text = this.DataLayer.Code;
                    break;
                case "AnchorPoint":
                    // The origin is written one coordinate at a time into ContainRectangle, so the
                    // refresh is requested explicitly afterwards.
                    this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                    this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                    this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                        this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "Side0":
                    this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                    this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                        this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "Side1":
                    this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                    this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                        this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "IsSelected":
                    this.IsSelected = this.DataLayer.IsSelected;
                    this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                        this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "IsBackground":
                    this.IsBackground = this.DataLayer.IsBackground;
                    break;
                case "IsLocked":
                    this.IsLocked = this.DataLayer.IsLocked;
                    break;
                case "OriginSize":
                    // OriginSize is rebuilt as a LengthSize from the stored width and height.
                    this.OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    break;
                case "ModuleWidth":
                    this.ModuleWidth = this.DataLayer.ModuleWidth;
                    break;
                case "BarWidthRatio":
                    // The explicit cast narrows the stored value to the int that this element's
                    // BarWidthRatio takes.
                    this.BarWidthRatio = (int)this.DataLayer.BarWidthRatio;
                    break;
                case "RuleString":
                    this.RuleString = this.DataLayer.RuleString;
                    break;
                case "BaseString":
                    this.BaseString = this.DataLayer.BaseString;
                    break;
                case "ErrorCorrect":
                    this.ErrorCorrect = this.DataLayer.ErrorCorrect;
                    break;
                case "Columns":
                    this.Columns = this.DataLayer.Columns;
                    break;
                case "Rows":
                    this.Rows = this.DataLayer.Rows;
                    break;
                case "IsFixedSize":
                    this.IsFixedSize = this.DataLayer.IsFixedSize;
                    break;
                case "FixedSize":
                    // A fixed size arriving while InlinePdf417 is null is dropped and not kept
                    // anywhere on this side.
                    if (this.InlinePdf417 != null)
                    {
                        this.InlinePdf417.FixedSize = new SizeF((float)this.DataLayer.FixedSize.Width, (float)this.DataLayer.FixedSize.Height);
                    }
                    break;
                

                default:
                    break;

            }
        }

        /// <summary>
        /// Always returns a new empty Pdf417DataLayer. BuildDataLayer fills it.
        /// </summary>
        public Pdf417DataLayer NewDataLayer()
        {
            return new Pdf417DataLayer();
        }

        /// <summary>
        /// Pushes the element's full state into the data layer, creating the layer first if there
        /// is none. It runs from both constructors and on every DataSerializing event, so it must
        /// cover every setting that has to survive a save. It assigns properties one by one without
        /// an undo pair.
        /// </summary>
        public void BuildDataLayer()
        {
            if (DataLayer == null)
            {
                this.DataLayer = this.NewDataLayer();
            }
            // Guards the rest of the method in case no layer was produced.
            if (this.DataLayer==null)
            {
                return;
            }

            this.DataLayer.FillDataValid = this.FillDataValid;
            // Uses the same branching as UpdateDataLayerDataSource: copy the six fields from
            // TargetDataSource, or empty strings when it is null.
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

            this.DataLayer.BackgroundColor = new Fennerel.DataLayers.Color(this.BackgroundColor.A,
                this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            this.DataLayer.ForegroundColor = new Fennerel.DataLayers.Color(this.ForegroundColor.A,
                this.ForegroundColor.R, this.ForegroundColor.G, this.ForegroundColor.B);

            this.DataLayer.Code = this.Text;
            // Geometry is stored as origin, Side0 and Side1, in the same form the change handlers
            // use.
            this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
            this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
            this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            this.DataLayer.IsSelected = this.IsSelected;
            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            this.DataLayer.IsLocked = this.IsLocked;
            this.DataLayer.IsBackground = this.IsBackground;


            // Code is assigned a second time here, with the same Text value as above.
            this.DataLayer.Code = this.Text;
            this.DataLayer.ErrorCorrect = this.ErrorCorrect;
            this.DataLayer.ModuleWidth = this.ModuleWidth;
            this.DataLayer.BarWidthRatio = this.BarWidthRatio;
            this.DataLayer.RuleString = this.RuleString;
            this.DataLayer.BaseString = this.BaseString;
            this.DataLayer.Rows = this.Rows;
            this.DataLayer.Columns = this.Columns;
            this.DataLayer.IsFixedSize = this.IsFixedSize;

            // FixedSize is copied only when InlinePdf417 exists. IsFixedSize, just above, is
            // copied either way.
            if (this.InlinePdf417 != null)
            {
                this.DataLayer.FixedSize = new Fennerel.DataLayers.Size(this.InlinePdf417.FixedSize.Width, this.InlinePdf417.FixedSize.Height);
            }
        }

        /// <summary>
        /// Loads this element from an already filled data layer, the reverse of BuildDataLayer. It
        /// sets IsConstructing for the duration so Pdf417WorkLayer_FixedSizeChanged skips recording
        /// undo. The other property handlers still run and write the same values back into the data
        /// layer. Any exception is shown to the user in a message box instead of being passed to
        /// the caller.
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {

              IsConstructing = true;

                // With no data layer there is nothing to load. The flag is cleared before
                // returning so that later fixed-size changes are recorded again.
                if (DataLayer == null)
                {
                    IsConstructing = false;
                    return;
                }
                this.FillDataValid = this.DataLayer.FillDataValid;


                //修改数据源名
                if (this.DataLayer.DataSourceName == "己卖出的定贝")
                    this.DataLayer.DataSourceName = "已卖出的宝贝";
                // Three specific stored data source names are replaced with other names before
                // they are used for binding. The replacement is written into the data layer
                // itself.
                if (this.DataLayer.DataSourceName == "己卖出的宝贝")
                    this.DataLayer.DataSourceName = "已卖出的宝贝";
                if (this.DataLayer.DataSourceName == "己卖出宝贝明细")
                    this.DataLayer.DataSourceName = "已卖出宝贝明细";


                // Without a TargetDataSource, one is created only when the data layer names a
                // source. An empty name leaves the element unbound.
                if (this.TargetDataSource == null)
                {

                    if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                    {

                        TargetDataSource targetDataSource = new TargetDataSource();
                        targetDataSource.BindingName = this.DataLayer.BindingName;
                        targetDataSource.TableName = this.DataLayer.TableName;
                        targetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        targetDataSource.TypeName = this.DataLayer.DataSourceType;
                        targetDataSource.SQLCode = this.DataLayer.SQLCode;
                        targetDataSource.Name = this.DataLayer.DataSourceName;
                        this.TargetDataSource = targetDataSource;
                    }
                }
                else
                {
                    // An existing TargetDataSource is updated in place rather than replaced. For
                    // that reason OnDataSourceChanged does not run, and the data layer is not
                    // re-copied from it.
                    this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                    this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                    this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                    this.TargetDataSource.TableName = this.DataLayer.TableName;
                    this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                    this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                }
                this.BackgroundColor = Color.FromArgb(this.DataLayer.BackgroundColor.A,
                    this.DataLayer.BackgroundColor.R, this.DataLayer.BackgroundColor.G, this.DataLayer.BackgroundColor.B);
                this.ForegroundColor = Color.FromArgb(this.DataLayer.ForegroundColor.A,
                    this.DataLayer.ForegroundColor.R, this.DataLayer.ForegroundColor.G, this.DataLayer.ForegroundColor.B);


                // The rectangle is set field by field from the stored origin and side vectors, the
                // same form BuildDataLayer writes.
                this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                this.IsSelected = this.DataLayer.IsSelected;
                this.IsLocked = this.DataLayer.IsLocked;
                this.IsBackground = this.DataLayer.IsBackground;
                this.OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                this.Text = this.DataLayer.Code;

                this.RuleString = this.DataLayer.RuleString;
                this.BaseString = this.DataLayer.BaseString;
                this.ErrorCorrect = this.DataLayer.ErrorCorrect;
                // Casts the stored ratio to the int this element uses, as in
                // NewObject_PropertyReplaced.
                this.BarWidthRatio = (int)this.DataLayer.BarWidthRatio;
                this.ModuleWidth = this.DataLayer.ModuleWidth;
                this.Rows = this.DataLayer.Rows;
                this.Columns = this.DataLayer.Columns;
                // Unlike BuildDataLayer, this method reads both precision values back from the
                // data layer.
                this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                this.Precision = this.DataLayer.Precision;
                // IsFixedSize is set before the fixed dimensions are applied to InlinePdf417
                // below.
                this.IsFixedSize = this.DataLayer.IsFixedSize;

                if (this.InlinePdf417 != null)
                {
                    this.InlinePdf417.FixedSize = new SizeF((float)this.DataLayer.FixedSize.Width, (float)this.DataLayer.FixedSize.Height);
                }


                // Cleared only on this path. The early return above clears it separately.
                IsConstructing = false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region IWorkLayer 成员

        /// <summary>
        /// Exposes the typed DataLayer through the non-generic interface. A value that is not a
        /// Pdf417DataLayer turns into null through the "as" cast, which detaches the current layer.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                this.DataLayer = (value as Pdf417DataLayer);
            }
        }

        /// <summary>
        /// Raised by OnDataLayerReplaced with the old and new layers typed as IDataLayer.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// Forwards to the typed NewDataLayer, so both interfaces create the same kind of layer.
        /// </summary>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        }

        #endregion

        #region 属性
        /// <summary>
        /// Hidden from the property grid. Other code can read it, but only this class sets it, from
        /// ConstructWorkLayer.
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }
        

        #endregion


    }
}
