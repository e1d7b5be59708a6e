/*
 * Keeps a drawable Data Matrix element and a separate DataMatrixDataLayer object holding the same
 * values in step, in both directions. Change events raised by the element are handled here and
 * copy the new value into DataLayer. Some of these copies are wrapped in HandUndoBegin/HandUndoEnd
 * pairs. Interactive operations open such a pair in OnOperateStart and close it in OnOperateEnd.
 * Going the other way, the data layer's PropertyReplaced event reaches NewObject_PropertyReplaced,
 * which copies one named property back onto the element and requests a redraw where geometry or
 * data source details change. BuildDataLayer pushes the whole state out, and it runs again
 * whenever the data layer raises DataSerializing. ConstructWorkLayer pulls the whole state back
 * while the IsConstructing flag is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;


using Fennerel.Barcodes.DataMatrix;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual.Elements;
using Fennerel.VectorGraphics;
using Fennerel.Undo;
using Fennerel.Visual;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 二维码
    /// </summary>
    public class DataMatrixWorkLayer : VisualDataMatrix, IWorkLayer<DataMatrixDataLayer>, IWorkLayer
    {
        /// <summary>
        /// Backing store for DataLayer. It changes only through the property setter, so the
        /// DataSerializing and PropertyReplaced subscriptions always follow the current object.
        /// </summary>
        private Fennerel.DataLayers.Lable.DataMatrixDataLayer _DataLayer;
        /// <summary>
        /// True only while ConstructWorkLayer is copying values out of the data layer. The
        /// fixed-size handler reads it and skips its write-back during that time.
        /// </summary>
        private bool _IsConstructing;

        #region 构造方法

        /// <summary> 
        /// 创建一个二维码工作层
        /// </summary>
        /// <param name="location">二维码的右上角所在的位置</param>
        /// <param name="bCreate">是否是要创建</param>
        public DataMatrixWorkLayer(PointF location, bool bCreate)
            : base(location, bCreate)
        {
            //构造其数据层
            this.BuildDataLayer();

            //添加事件处理
            this.IsSelectedChanged += new EventHandler(DataMatrixWorkLayer_IsSelectedChanged);
            // BuildDataLayer has already created and filled the data layer before these
            // subscriptions exist, so the initial copy does not pass through the handlers. From
            // here on, each event mirrors one property change into the data layer. This list must
            // stay identical to the one in the parameterless constructor.
            this.IsBackgroundChanged += new EventHandler(DataMatrixWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(DataMatrixWorkLayer_IsLockedChanged);
            this.OriginSizeChanged += new EventHandler(DataMatrixWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(DataMatrixWorkLayer_AngleChanged);
            // A background colour change goes to the handler named FillColorChanged, which writes
            // DataLayer.BackgroundColor.
            this.BackgroundColorChanged += new EventHandler(DataMatrixWorkLayer_FillColorChanged);
            this.ForegroundColorChanged += new EventHandler(DataMatrixWorkLayer_ForegroundColorChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(DataMatrixWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(DataMatrixWorkLayer_SizeChanged);
            // The element's Text holds the content to encode. The data layer stores it under the
            // name Code.
            this.TextChanged += new EventHandler(DataMatrixWorkLayer_RawCodeChanged);
            this.CharacterEncodingChanged += new EventHandler(DataMatrixWorkLayer_CharacterEncodingChanged);
            this.IsFixedSizeChanged += new EventHandler(DataMatrixWorkLayer_FixedSizeChanged);
            // This subscription covers replacement of the target source itself. Changes inside the
            // target's own source are picked up separately through the OnDataSourceChanged
            // override.
            this.DataSourceChanged += new EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(DataMatrixWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(DataMatrixWorkLayer_FillDataValidChanged);
            this.BaseStringChanged += new EventHandler(DataMatrixWorkLayer_BaseStringChanged);
            this.RuleStringChanged += new EventHandler(DataMatrixWorkLayer_RuleStringChanged);
            this.PrecisionChanged += new EventHandler(DataMatrixWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(DataMatrixWorkLayer_PrecisionOfAngleChanged);
            this.SymbolSizeChanged += new EventHandler(DataMatrixWorkLayer_SymbolSizeChanged);
            this.SymbolTypeChanged += new EventHandler(DataMatrixWorkLayer_SymbolTypeChanged);
        }

        private void DataMatrixWorkLayer_FixedSizeChanged(object sender, EventArgs e)
        {
            // While ConstructWorkLayer runs, IsFixedSize has just been read from the data layer
            // and InlineDataMatrix.FixedSize has not been loaded yet. Copying back here would
            // overwrite the stored FixedSize with the element's old value, and it would also open
            // an undo step.
            if (this.IsConstructing)
            {
                return;
            }

            if (this.DataLayer != null)
            {
                // The Begin and End calls carry the same OperateInfo and enclose both writes. This
                // lets the data layer group the flag and the size under one labelled operation
                // with UndoMode.Normal.
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataMatrixWorkLayer_SetFixedSize, Fennerel.Undo.UndoMode.Normal));

                this.DataLayer.IsFixedSize = this.IsFixedSize;

                // FixedSize lives on InlineDataMatrix. When that is null, only the flag is copied
                // and the data layer keeps whatever FixedSize it had before.
                if (this.InlineDataMatrix != null)
                {
                    // Converts the drawing SizeF into the data layer's own Size type. The
                    // FixedSize case in NewObject_PropertyReplaced casts the values back to float.
                    this.DataLayer.FixedSize = new Fennerel.DataLayers.Size(this.InlineDataMatrix.FixedSize.Width, this.InlineDataMatrix.FixedSize.Height);
                }


                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataMatrixWorkLayer_SetFixedSize, Fennerel.Undo.UndoMode.Normal));

            }
        }
        private void DataMatrixWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
            }
        }
        private void DataMatrixWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Precision = this.Precision;
            }
        }
        private void DataMatrixWorkLayer_CharacterEncodingChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The encoding is stored as its numeric code page. Both ConstructWorkLayer and the
                // CharacterEncoding case below turn it back into an Encoding with
                // Encoding.GetEncoding.
                this.DataLayer.CharacterEncoding = this.CharacterEncoding.CodePage;
            }
        }
        private void DataMatrixWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FillDataValid = this.FillDataValid;
            }
        }

        /// <summary>
        /// 当数据源发生改变时发生。
        /// </summary>
        /// <param name="e">包含旧数据和新数据的事件参数。</param>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            // Moves the inner subscription from the outgoing target to the incoming one. After
            // this, only the current target can trigger UpdateDataLayerDataSource when its
            // underlying DataSource is replaced.
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= new EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(NewObject_DataSourceChanged);
            }

            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += new EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(NewObject_DataSourceChanged);
            }

            // The subscription is moved before the base method runs, so anything the base method
            // triggers finds the new target already wired.
            base.OnDataSourceChanged(e);
        }
        /// <summary>
        /// Fires when the current target's own DataSource is replaced. The work layer's own
        /// DataSourceChanged handler ends in the same full copy.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, Fennerel.ObjectReplaceEventArgs<Fennerel.Data.DataSource> e)
        {
            UpdateDataLayerDataSource();
        }

        private void DataMatrixWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }

        public override void Dispose()
        {
            // Removes the inner subscription taken in OnDataSourceChanged so the current target no
            // longer calls back into this instance once it is disposed.
            if (this.TargetDataSource != null)
            {
                this.TargetDataSource.DataSourceChanged -= new EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(NewObject_DataSourceChanged);
            }

            base.Dispose();
        }

        /// <summary>
        /// Copies all six data source fields together. A partial copy would leave the name pointing
        /// at one source and the connection or query at another.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            // If no data layer exists yet, there is nothing to update. BuildDataLayer fills these
            // fields later.
            if (this.DataLayer == null)
            {
                return;
            }

            if (this.TargetDataSource != null)
            {
                // One undo step with UndoMode.Normal covers all six writes, so undoing a source
                // change restores every field at once.
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));

                this.DataLayer.DataSourceName = this.TargetDataSource.Name;
                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;

                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));
            }
            else
            {
                // With no target, every field becomes an empty string. The DataSourceName case in
                // NewObject_PropertyReplaced treats an empty name as having no source and builds
                // no target from it.
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));

                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";

                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, UndoMode.Normal));
            }
        }
        private void DataMatrixWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Copies the colour channel by channel, A, R, G, B, into the data layer's colour
                // type. The way back uses Color.FromArgb in the same channel order.
                this.DataLayer.BackgroundColor = new Fennerel.DataLayers.Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            }
        }
        private void DataMatrixWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            }
        }
        /// <summary>
        /// Only the flag is copied. Lock changes open no undo step here.
        /// </summary>
        private void DataMatrixWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsLocked = this.IsLocked;
            }
        }
        /// <summary>
        /// Closes the step opened in OnOperateStart for the same command string. Any command added
        /// here must also be added there with the same resource, and the reverse, or a
        /// HandUndoBegin is left without its HandUndoEnd. The base method runs before the step is
        /// closed.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);

            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    // Interactive operations use UndoMode.Outside, while the property handlers in
                    // this class use UndoMode.Normal.
                    case "Move":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, UndoMode.Outside));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, UndoMode.Outside));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, UndoMode.Outside));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Outside));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, UndoMode.Outside));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, UndoMode.Outside));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, UndoMode.Outside));
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// After an interactive operation, pushes the final geometry and module size into the data
        /// layer. ContainRectangle is an origin point plus two side vectors. For example, origin
        /// (10,5) with sides (20,0) and (0,20) spans corners (10,5), (30,5), (10,25) and (30,25). A
        /// rotation or shear changes the side vectors, so no separate angle is stored.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);

            if (this.DataLayer != null)
            {
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.ModuleSize = this.ModuleSize;
            }
        }
        /// <summary>
        /// The step is opened before the base method runs. Whatever the base changes when the
        /// operation starts therefore falls inside the step that OnOperateEnd later closes.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, Fennerel.Undo.UndoMode.Outside));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, Fennerel.Undo.UndoMode.Outside));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, Fennerel.Undo.UndoMode.Outside));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, Fennerel.Undo.UndoMode.Outside));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, Fennerel.Undo.UndoMode.Outside));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, Fennerel.Undo.UndoMode.Outside));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, Fennerel.Undo.UndoMode.Outside));
                        break;
                    // Commands other than the seven listed open no undo step here.
                    default:
                        break;
                }
            }

            base.OnOperateStart(e);
        }

        /// <summary>
        /// 创建一个二维码工作层
        /// </summary>
        public DataMatrixWorkLayer()
        {
            //构造其数据层
            this.BuildDataLayer();

            //添加事件处理
            this.IsSelectedChanged += new EventHandler(DataMatrixWorkLayer_IsSelectedChanged);
            // This is the same subscription list as in the location constructor. A new handler
            // must be added to both constructors, or instances made one way will not mirror that
            // property.
            this.IsBackgroundChanged += new EventHandler(DataMatrixWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(DataMatrixWorkLayer_IsLockedChanged);
            this.OriginSizeChanged += new EventHandler(DataMatrixWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(DataMatrixWorkLayer_AngleChanged);
            this.BackgroundColorChanged += new EventHandler(DataMatrixWorkLayer_FillColorChanged);
            this.ForegroundColorChanged += new EventHandler(DataMatrixWorkLayer_ForegroundColorChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(DataMatrixWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(DataMatrixWorkLayer_SizeChanged);
            this.TextChanged += new EventHandler(DataMatrixWorkLayer_RawCodeChanged);
            this.CharacterEncodingChanged += new EventHandler(DataMatrixWorkLayer_CharacterEncodingChanged);
            this.IsFixedSizeChanged += new EventHandler(DataMatrixWorkLayer_FixedSizeChanged);
            this.DataSourceChanged += new EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(DataMatrixWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(DataMatrixWorkLayer_FillDataValidChanged);
            this.BaseStringChanged += new EventHandler(DataMatrixWorkLayer_BaseStringChanged);
            this.RuleStringChanged += new EventHandler(DataMatrixWorkLayer_RuleStringChanged);
            this.PrecisionChanged += new EventHandler(DataMatrixWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(DataMatrixWorkLayer_PrecisionOfAngleChanged);
            this.SymbolSizeChanged += new EventHandler(DataMatrixWorkLayer_SymbolSizeChanged);
            this.SymbolTypeChanged += new EventHandler(DataMatrixWorkLayer_SymbolTypeChanged);
        }

        /// <summary>
        /// Rebuilds the whole data layer from the element just before it serializes. The saved data
        /// then also holds values that reach the data layer only on some paths, such as ModuleSize
        /// and FixedSize.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            this.BuildDataLayer();
        }
        private void DataMatrixWorkLayer_SymbolTypeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The DmtxScheme value is stored as its integer. The SymbolType case below casts
                // it back.
                this.DataLayer.SymbolType = (int)this.SymbolType;
            }
        }
        private void DataMatrixWorkLayer_SymbolSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The DmtxSymbolSize value is stored as its integer. The SymbolSize case below
                // casts it back.
                this.DataLayer.SymbolSize = (int)this.SymbolSize;
            }
        }
        private void DataMatrixWorkLayer_RuleStringChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.RuleString = this.RuleString;
            }
        }
        private void DataMatrixWorkLayer_BaseStringChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.BaseString = this.BaseString;
            }
        }
        private void DataMatrixWorkLayer_RawCodeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Code = this.Text;
            }
        }
        private void DataMatrixWorkLayer_ForegroundColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.ForegroundColor = new Fennerel.DataLayers.Color(this.ForegroundColor.A, this.ForegroundColor.R, this.ForegroundColor.G, this.ForegroundColor.B);
            }
        }
        /// <summary>
        /// Unlike location and angle changes, a size change also records ModuleSize, because the
        /// module size goes with the symbol's overall dimensions.
        /// </summary>
        private void DataMatrixWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, UndoMode.Normal));

                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.ModuleSize = this.ModuleSize;

                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, UndoMode.Normal));
            }
        }
        /// <summary>
        /// Only geometry is copied: origin and both side vectors, inside one undo step labelled as
        /// a location change.
        /// </summary>
        private void DataMatrixWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, UndoMode.Normal));

                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, UndoMode.Normal));
            }
        }
        /// <summary>
        /// No separate angle value is written. The rotation is carried entirely by the two side
        /// vectors of ContainRectangle.
        /// </summary>
        private void DataMatrixWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataMatrixWorkLayer_SetAngle, UndoMode.Normal));

                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataMatrixWorkLayer_SetAngle, UndoMode.Normal));
            }
        }
        private void DataMatrixWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsBackground = this.IsBackground;
            }
        }
        /// <summary>
        /// Selection is mirrored without an undo step. The IsSelected case below copies it back and
        /// requests a redraw.
        /// </summary>
        private void DataMatrixWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsSelected = this.IsSelected;
            }
        }

        #endregion //构造方法        

        #region 数据层访问

        /// <summary>
        /// Hidden from property grids. It is exposed to code through this typed property and the
        /// untyped IWorkLayer.DataLayer.
        /// </summary>
        [Browsable(false)]        
        public Fennerel.DataLayers.Lable.DataMatrixDataLayer DataLayer
        {
            get
            {
                return _DataLayer;
            }
            set
            {
                // Assigning the same object again does nothing, so no subscriptions are moved and
                // no replacement event is raised.
                if (value != _DataLayer)
                {
                    // The event arguments are built before the field changes so they still hold
                    // the outgoing object.
                    Fennerel.ObjectReplaceEventArgs<Fennerel.DataLayers.Lable.DataMatrixDataLayer> targs = new Fennerel.ObjectReplaceEventArgs<Fennerel.DataLayers.Lable.DataMatrixDataLayer>(_DataLayer, value);

                    if (_DataLayer != null)
                    {
                        // DataSerializing is moved to the new object so only the current data
                        // layer triggers BuildDataLayer before it saves.
                        _DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
                    }
                    _DataLayer = value;
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);
                    }

                    OnDataLayerReplaced(targs);
                }
            }
        }


        /// <summary>
        /// Listeners to DataLayerReplaced run first, with arguments retyped as IDataLayer. Only
        /// after that does this instance stop listening to the old layer's PropertyReplaced and
        /// start listening to the new one's.
        /// </summary>
        private void OnDataLayerReplaced(Fennerel.ObjectReplaceEventArgs<Fennerel.DataLayers.Lable.DataMatrixDataLayer> e)
        {
            if (DataLayerReplaced != null)
            {
                DataLayerReplaced(this, new Fennerel.ObjectReplaceEventArgs<Fennerel.DataLayers.IDataLayer>(e.OldObject, e.NewObject));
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
        /// Reverse direction: when the data layer reports that a named property was replaced, that
        /// one value is copied back onto the element. Names not listed are ignored. The handler
        /// does nothing once no data layer is attached.
        /// </summary>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (_DataLayer == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "Code":
                    {
                        base.Text = DataLayer.Code;
                    }
                    break;
                case "AnchorPoint":
                    {
                        // Geometry is written straight into the rectangle's coordinates, and then
                        // a redraw of the update region is requested explicitly.
                        this.ContainRectangle.Origin.X = DataLayer.AnchorPoint.X;
                        this.ContainRectangle.Origin.Y = DataLayer.AnchorPoint.Y;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "Side0":
                    {
                        this.ContainRectangle.Side0.X = DataLayer.Side0.X;
                        this.ContainRectangle.Side0.Y = DataLayer.Side0.Y;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "Side1":
                    {
                        this.ContainRectangle.Side1.X = DataLayer.Side1.X;
                        this.ContainRectangle.Side1.Y = DataLayer.Side1.Y;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "IsSelected":
                    {
                        // A selection change redraws the update region so the selection display
                        // follows the data layer.
                        base.IsSelected = DataLayer.IsSelected;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "IsBackground":
                    {
                        this.IsBackground = DataLayer.IsBackground;
                    }
                    break;
                case "IsLocked":
                    {
                        this.IsLocked = DataLayer.IsLocked;
                    }
                    break;
                case "OriginSize":
                    {
                        // Rebuilds the element's LengthSize from the data layer's width and
                        // height.
                        this.OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    }
                    break;
                case "ModuleSize":
                    {
                        this.ModuleSize = DataLayer.ModuleSize;
                    }
                    break;
                case "RuleString":
                    {
                        this.RuleString = DataLayer.RuleString;
                    }
                    break;
                case "BaseString":
                    {
                        this.BaseString = DataLayer.BaseString;
                    }
                    break;
                case "SymbolType":
                    {
                        // The stored integer is cast back to DmtxScheme with no range check, so
                        // any integer passes through as an enum value.
                        this.SymbolType = (DmtxScheme)DataLayer.SymbolType;
                    }
                    break;
                case "SymbolSize":
                    {
                        this.SymbolSize = (DmtxSymbolSize)DataLayer.SymbolSize;
                    }
                    break;
                case "CharacterEncoding":
                    {
                        // Encoding.GetEncoding throws when the stored code page is not available
                        // to the runtime.
                        this.CharacterEncoding = Encoding.GetEncoding(DataLayer.CharacterEncoding);
                    }
                    break;
                case "FillDataValid":
                    {
                        this.FillDataValid = DataLayer.FillDataValid;
                    }
                    break;
                case "BackgroundColor":
                    {
                        this.BackgroundColor = System.Drawing.Color.FromArgb(DataLayer.BackgroundColor.A, DataLayer.BackgroundColor.R, DataLayer.BackgroundColor.G, DataLayer.BackgroundColor.B);
                    }
                    break;
                case "ForegroundColor":
                    {
                        this.ForegroundColor = System.Drawing.Color.FromArgb(DataLayer.ForegroundColor.A, DataLayer.ForegroundColor.R, DataLayer.ForegroundColor.G, DataLayer.ForegroundColor.B);
                    }
                    break;
                case "DataSourceName":
                    {
                        // There are three outcomes. If the layer's name was cleared while the
                        // target still has one, the target is dropped. If there is no target and
                        // the name is non-empty, a new target is built from all six fields. If a
                        // target exists, it is only renamed and redrawn. Example: the target is
                        // named "Orders" and the layer name becomes empty, so the target is set to
                        // null. Because the name is empty, no new target is built.
                        if (this.TargetDataSource != null && string.IsNullOrEmpty(DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                            this.TargetDataSource = null;
                        if (this.TargetDataSource == null)
                        {
                            if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
                            {
                                // Building a new target reads all six data layer fields, not just
                                // the name. The other five must already be in place when the name
                                // arrives.
                                Fennerel.Data.TargetDataSource targetDataSource = new Fennerel.Data.TargetDataSource();

                                targetDataSource.BindingName = DataLayer.BindingName;
                                targetDataSource.TableName = DataLayer.TableName;
                                targetDataSource.ConnectionString = DataLayer.ConnectionString;
                                targetDataSource.TypeName = DataLayer.DataSourceType;
                                targetDataSource.SQLCode = DataLayer.SQLCode;
                                targetDataSource.Name = DataLayer.DataSourceName;

                                this.TargetDataSource = targetDataSource;
                            }
                        }
                        else
                        {
                            // An existing target with an empty name, receiving an empty name, also
                            // lands here and is only redrawn.
                            this.TargetDataSource.Name = DataLayer.DataSourceName;

                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                case "BindingName":
                    {
                        // This case, and the four after it, only update a target that already
                        // exists. With no target, the value waits in the data layer until a
                        // non-empty DataSourceName builds a target from all fields.
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.BindingName = DataLayer.BindingName;
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));

                        }
                    }
                    break;
                case "ConnectionString":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));

                        }
                    }
                    break;
                case "DataSourceType":
                    {
                        if (this.TargetDataSource != null)
                        {                            
                            this.TargetDataSource.TypeName = DataLayer.DataSourceType;
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                case "TableName":
                    {                        
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.TableName = DataLayer.TableName;
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                case "SQLCode":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.SQLCode = DataLayer.SQLCode;
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                case "IsFixedSize":
                    {
                        this.IsFixedSize = DataLayer.IsFixedSize;
                    }
                    break;
                case "FixedSize":
                    {
                        // FixedSize is applied only when InlineDataMatrix exists. The data layer's
                        // values are narrowed to float for SizeF.
                        if (this.InlineDataMatrix != null)
                        {
                            this.InlineDataMatrix.FixedSize = new System.Drawing.SizeF((float)DataLayer.FixedSize.Width, (float)DataLayer.FixedSize.Height);
                        }
                    }
                    break;
                case "Precision":
                    {
                        this.Precision = DataLayer.Precision;
                    }
                    break;
                case "PrecisionOfAngle":
                    {
                        this.PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 数据层对象
        /// </summary>
        /// <returns></returns>
        public Fennerel.DataLayers.Lable.DataMatrixDataLayer NewDataLayer()
        {
            // Returns a fresh, empty data layer. BuildDataLayer and the IWorkLayer.NewDataLayer
            // member both create layers through this method.
            return new Fennerel.DataLayers.Lable.DataMatrixDataLayer();
        }

        /// <summary>
        /// 将工作层装配为一个数据层对象
        /// </summary>
        public void BuildDataLayer()
        {
            // The data layer is created on first use. Assigning it through the property wires
            // DataSerializing and PropertyReplaced before any values are written.
            if (DataLayer == null)
            {
                DataLayer = NewDataLayer();
            }

            if (DataLayer == null)
            {
                return;
            }

            // Pushes every mirrored property in one pass. Unlike the individual handlers, these
            // writes are not wrapped in undo steps.
            DataLayer.FillDataValid = this.FillDataValid;
            if (this.TargetDataSource != null)
            {
                DataLayer.DataSourceName = this.TargetDataSource.Name;
                DataLayer.BindingName = this.TargetDataSource.BindingName;
                DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                DataLayer.TableName = this.TargetDataSource.TableName;
                DataLayer.SQLCode = this.TargetDataSource.SQLCode;
            }
            else
            {
                // With no target, every data source field is blanked, matching what
                // UpdateDataLayerDataSource writes in the same case.
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
            }
            
            DataLayer.BackgroundColor = new Fennerel.DataLayers.Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            DataLayer.ForegroundColor = new Fennerel.DataLayers.Color(this.ForegroundColor.A, this.ForegroundColor.R, this.ForegroundColor.G, this.ForegroundColor.B);
            DataLayer.Code = this.Text;
            // Geometry is stored as the rectangle's origin plus its two side vectors, the same
            // form NotifyOperateOver and the size handler write.
            DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
            DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
            DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            DataLayer.IsSelected = this.IsSelected;
            DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            DataLayer.IsLocked = this.IsLocked;
            DataLayer.IsBackground = this.IsBackground;
            DataLayer.Code = this.Text;
            DataLayer.SymbolType = (int)this.SymbolType;
            DataLayer.SymbolSize = (int)this.SymbolSize;
            // The encoding is stored as its numeric code page, the same form as in the
            // CharacterEncoding handler.
            DataLayer.CharacterEncoding=this.CharacterEncoding.CodePage;
            DataLayer.ModuleSize=this.ModuleSize;
            DataLayer.RuleString=this.RuleString;
            DataLayer.BaseString=this.BaseString;
            DataLayer.IsFixedSize = this.IsFixedSize;
            // Without an InlineDataMatrix, the data layer's FixedSize keeps its previous value.
            if (this.InlineDataMatrix != null)
            {
                DataLayer.FixedSize = new Fennerel.DataLayers.Size(this.InlineDataMatrix.FixedSize.Width, this.InlineDataMatrix.FixedSize.Height);
            }            
        }
        /// <summary>
        /// 对工作层进行构造
        /// </summary>
        public void ConstructWorkLayer()
        {
            // If any step throws, construction stops at that point, the flag is cleared, and the
            // message is shown in a message box instead of being passed to the caller. Properties
            // after the failing one keep the element's earlier values.
            try
            {
                  
                // Only the fixed-size handler reads this flag. The other change handlers still run
                // as the properties below are assigned.
                this.IsConstructing = true;
                if (DataLayer != null)
                {
                    this.FillDataValid = DataLayer.FillDataValid;
                    // Three specific stored source names are rewritten to replacement names before
                    // a target is built or renamed from the name.
                    if (DataLayer.DataSourceName == "己卖出的定贝")
                    {
                        DataLayer.DataSourceName = "已卖出的宝贝";
                    }

                    if (DataLayer.DataSourceName == "己卖出的宝贝")
                    {
                        DataLayer.DataSourceName = "已卖出的宝贝";
                    }
                    if (DataLayer.DataSourceName == "己卖出宝贝明细")
                    {
                        DataLayer.DataSourceName = "已卖出宝贝明细";
                    }
                    // With no target, one is built from all six fields, as the DataSourceName case
                    // above does. An existing target instead has all six fields overwritten in
                    // place.
                    if (this.TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
                        {
                            Fennerel.Data.TargetDataSource targetDataSource = new Fennerel.Data.TargetDataSource();

                            targetDataSource.BindingName = DataLayer.BindingName;
                            targetDataSource.TableName = DataLayer.TableName;
                            targetDataSource.ConnectionString = DataLayer.ConnectionString;
                            targetDataSource.TypeName = DataLayer.DataSourceType;
                            targetDataSource.SQLCode = DataLayer.SQLCode;
                            targetDataSource.Name = DataLayer.DataSourceName;

                            this.TargetDataSource = targetDataSource;
                        }
                    }
                    else
                    {
                        this.TargetDataSource.BindingName = DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = DataLayer.TableName;
                        this.TargetDataSource.SQLCode = DataLayer.SQLCode;
                        this.TargetDataSource.Name = DataLayer.DataSourceName;                        
                    }

                    this.BackgroundColor = System.Drawing.Color.FromArgb(DataLayer.BackgroundColor.A, DataLayer.BackgroundColor.R, DataLayer.BackgroundColor.G, DataLayer.BackgroundColor.B);
                    this.ForegroundColor = System.Drawing.Color.FromArgb(DataLayer.ForegroundColor.A, DataLayer.ForegroundColor.R, DataLayer.ForegroundColor.G, DataLayer.ForegroundColor.B);

                    // Geometry goes straight into the rectangle's coordinates. No redraw is
                    // requested here.
                    this.ContainRectangle.Origin.X = DataLayer.AnchorPoint.X;
                    this.ContainRectangle.Origin.Y = DataLayer.AnchorPoint.Y;
                    this.ContainRectangle.Side0.X = DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = DataLayer.Side0.Y;
                    this.ContainRectangle.Side1.X = DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = DataLayer.Side1.Y;
                    this.IsSelected = DataLayer.IsSelected;
                    this.IsLocked = DataLayer.IsLocked;
                    this.IsBackground = DataLayer.IsBackground;
                    this.OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    this.Text = DataLayer.Code;
                    this.RuleString=DataLayer.RuleString;
                    this.BaseString=DataLayer.BaseString;
                    this.SymbolSize = (DmtxSymbolSize)DataLayer.SymbolSize;
                    this.SymbolType = (DmtxScheme)DataLayer.SymbolType;
                    // Throws for a code page the runtime cannot supply. The catch below reports
                    // it, and the remaining properties are not loaded.
                    this.CharacterEncoding=Encoding.GetEncoding(DataLayer.CharacterEncoding);
                    this.PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    this.Precision = DataLayer.Precision;
                    this.ModuleSize = DataLayer.ModuleSize;
                    
                    // This is the assignment the IsConstructing guard protects. Its handler would
                    // otherwise copy InlineDataMatrix.FixedSize into the data layer before the
                    // next lines load that size from the data layer.
                    this.IsFixedSize = DataLayer.IsFixedSize;
                    if (this.InlineDataMatrix != null)
                    {
                        this.InlineDataMatrix.FixedSize = new System.Drawing.SizeF((float)DataLayer.FixedSize.Width, (float)DataLayer.FixedSize.Height);
                    }

                }
                // On the normal path the flag is cleared here. The catch clears it on the failure
                // path.
                this.IsConstructing = false;
            }            
            catch (Exception ex)
            {
                this.IsConstructing = false;
                // The exception is reported to the user and then swallowed, so the caller sees a
                // normal return.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            
        }
        #endregion

        #region IWorkLayer 成员


        /// <summary>
        /// Untyped view of DataLayer for IWorkLayer. The setter uses "as", so any other IDataLayer
        /// type, like null, detaches the current layer through the typed setter.
        /// </summary>
        Fennerel.DataLayers.IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                this.DataLayer = value as Fennerel.DataLayers.Lable.DataMatrixDataLayer;
            }
        }

        /// <summary>
        /// Raised by OnDataLayerReplaced with the old and new layers typed as IDataLayer.
        /// </summary>
        public event EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.DataLayers.IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// Untyped IWorkLayer factory that forwards to the typed NewDataLayer.
        /// </summary>
        Fennerel.DataLayers.IDataLayer IWorkLayer.NewDataLayer()
        {
            return NewDataLayer();
        }

        #endregion
        /// <summary>
        /// Public to read and set only inside this class. It is hidden from property grids.
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }
    }
}
