/*
 * Keeps a picture visual element and its serializable PictureDataLayer in two-way sync. Each
 * constructor calls BuildDataLayer to create the data layer and copy the element's current state
 * into it. It then subscribes to the base element's change events, so edits are pushed into the
 * matching data-layer property, and geometry edits are wrapped in HandUndoBegin/HandUndoEnd pairs.
 * The reverse path runs through the data layer's PropertyReplaced event, handled by
 * NewObject_PropertyReplaced, which writes the changed value back onto the element and often
 * requests a redraw. ConstructWorkLayer rebuilds the element from a loaded data layer, and
 * interactive operations open an undo group in OnOperateStart and close it in OnOperateEnd, keyed
 * by the same command names.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Xml.Serialization;
using System.ComponentModel;
using Fennerel.VectorGraphics;
using Fennerel;
using Fennerel.Data;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Measurement;
using Fennerel.WorkLayers.Label.Properties;
using Fennerel.Forms.Drawing;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.Undo;
using System.Windows.Forms;
using Fennerel.Barcodes;
using Color = Fennerel.DataLayers.Color;
using Point = Fennerel.DataLayers.Point;
using Vector = Fennerel.DataLayers.Vector;
using HorizontalAlignment = Fennerel.Forms.Drawing.HorizontalAlignment;
using VerticalAlignment = Fennerel.Forms.Drawing.VerticalAlignment;
using Alignment = Fennerel.DataLayers.Alignment;


namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 表示一个【智能标签】的图片工作层
    /// </summary>
    public class PictureWorkLayer : Fennerel.Visual.Elements.Picture, IWorkLayer<PictureDataLayer>
    {
        #region "属性"
        /// <summary>
        /// Backing store for DataLayer; it is replaced only through the setter, so the
        /// DataSerializing and PropertyReplaced subscriptions move with it.
        /// NewObject_PropertyReplaced reads this field directly and returns at once while it is
        /// null.
        /// </summary>
        PictureDataLayer _DataLayer;
        /// <summary>
        /// True while ConstructWorkLayer copies values out of the data layer.
        /// PictureWorkLayer_ProportionalZoomChanged checks it, so values being loaded are not
        /// written straight back into the data layer being read.
        /// </summary>
        bool _IsConstructing;
        /// <summary>
        /// 获取或设置 与本工作层对应的数据层
        /// </summary>
        [Browsable(false)]
        public PictureDataLayer DataLayer
        {
            get { return _DataLayer; }
            set
            {
                // Assigning the instance already held does nothing, so handlers are never
                // subscribed twice and DataLayerReplaced is not raised for a non-change.
                if (value != _DataLayer)
                {
                    // The event args capture the outgoing layer before the field is overwritten;
                    // OnDataLayerReplaced needs both old and new to move its PropertyReplaced
                    // subscription.
                    ObjectReplaceEventArgs<PictureDataLayer> e = new ObjectReplaceEventArgs<PictureDataLayer>(_DataLayer, value);
                    if (_DataLayer != null)
                    {
                        // Detach from the outgoing layer so that serializing it later no longer
                        // rebuilds it from this element.
                        _DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
                    }
                    _DataLayer = value;
                    if (_DataLayer != null)
                    {
                        // When the new layer is about to serialize, DataLayer_DataSerializing
                        // calls BuildDataLayer, so the saved data reflects the element's current
                        // state.
                        _DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);
                    }
                    // Raised only after the field and the serialization hook are updated, so
                    // listeners already see the new DataLayer.
                    OnDataLayerReplaced(e);
                }
            }
        }
        /// <summary>
        /// 当关联的数据层已替换时发生
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// 获取或者设置 与本工作层对应的数据层
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get { return DataLayer; }
            // The 'as' cast turns any IDataLayer that is not a PictureDataLayer into null, which
            // detaches the current layer instead of throwing.
            set { DataLayer = value as PictureDataLayer; }
        }
        IDataLayer IWorkLayer.NewDataLayer()
        {
            // Forwards to the typed NewDataLayer, which returns a fresh PictureDataLayer with no
            // values copied from this element.
            return NewDataLayer();
        }
        /// <summary>
        ///  获取一个值，用以指示本工作是否正在构造
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get { return _IsConstructing; }
            // Private setter: only ConstructWorkLayer raises and lowers the flag.
            private set { _IsConstructing = value; }
        }

        /// <summary>
        /// 获取或者设置 用于绘制的图形原型
        /// </summary>
        [TypeConverter(typeof(PictureConverter))]
        [Editor(typeof(ImageUITypeEditorr), typeof(UITypeEditor))]
        [Obfuscation(Exclude = true)]
        new public Image Image
        {
            get
            {
                // Redeclared to attach the type converter and editor used by the property grid;
                // reads and writes go straight through to the base Image.
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }

        #endregion

        #region "事件处理方法"

        /// <summary>
        /// Like the other one-line handlers that follow, copies a single element property into the
        /// data layer, does nothing while no data layer is attached, and opens no undo group.
        /// </summary>
        private void PictureWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.AutoAdjectFontSize = AutoAdjectFontSize;
            }
        }

        private void PictureWorkLayer_DataSourceTypeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PictureDataSourceType = DataSourceType;
            }
        }

        private void PictureWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PrecisionOfAngle = PrecisionOfAngle;
            }
        }

        private void PictureWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Precision = Precision;
            }
        }

        private void PictureWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.DataFormat = DataFormat;
            }
        }

        private void PictureWorkLayer_ProportionalZoomChanged(object sender, EventArgs e)
        {
            // Skipped while IsConstructing is set, so a zoom mode restored from the data layer is
            // not copied back into it together with a partly restored rectangle.
            if (DataLayer != null && !IsConstructing)
            {
                DataLayer.ProportionalZoom = ProportionalZoom;
                // The side vectors are copied with the flag so the data layer's stored extent
                // matches the element's rectangle after the mode change.
                DataLayer.Side0 = new Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
            }
        }

        private void PictureWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            // Reads base.FillDataValid explicitly; the value always flows from the element to the
            // data layer here.
            if (DataLayer != null) DataLayer.FillDataValid = base.FillDataValid;
        }
      
        /// <summary>
        /// 当目标数据源已替换时发生
        /// </summary>
        /// <param name="e">事件数据</param>
        protected override void OnDataSourceChanged(Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            // Moves the inner DataSourceChanged subscription from the old target to the new one,
            // so replacing the inner DataSource of whichever target is current reaches
            // UpdateDataLayerDataSource.
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }
            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }
            // The base call comes last, after the subscription has already moved to the new
            // target.
            base.OnDataSourceChanged(e);
        }
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            // Fires when the inner DataSource of the current target is replaced; the data layer's
            // copies of the binding fields are refreshed.
            UpdateDataLayerDataSource();
        }

        private void PictureWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            // Fires when the whole TargetDataSource is replaced; the same refresh runs.
            UpdateDataLayerDataSource();
        }
        /// <summary>
        /// 释放使用的资源
        /// </summary>
        public override void Dispose()
        {
            if (TargetDataSource != null)
            {
                // Detaches from the current target so it stops calling back into this layer once
                // it is disposed.
                TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }
            base.Dispose();
        }
        private void UpdateDataLayerDataSource()
        {
            // Mirrors the six data-source fields of TargetDataSource into the data layer, or
            // blanks all six when there is no target; without a data layer there is nothing to
            // update.
            if (DataLayer == null) return;
            if (TargetDataSource != null)
            {
                // The six writes sit between one HandUndoBegin/HandUndoEnd pair that carries the
                // same OperateInfo and UndoMode.All, so they are bracketed as one data-source
                // operation.
                DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.DataElement_SetDataSource,UndoMode.All));
                DataLayer.DataSourceName = TargetDataSource.Name;
                DataLayer.BindingName = TargetDataSource.BindingName;
                DataLayer.ConnectionString = TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = TargetDataSource.TypeName;
                DataLayer.TableName = TargetDataSource.TableName;
                DataLayer.SQLCode = TargetDataSource.SQLCode;

                DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.DataElement_SetDataSource, UndoMode.All));
                // Returning here keeps the blanking branch below for the case where
                // TargetDataSource is null.
                return;
            }
            DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.DataElement_SetDataSource, UndoMode.All));
            // Empty strings, not null, mark an unbound layer; NewObject_PropertyReplaced and
            // ConstructWorkLayer test DataSourceName with string.IsNullOrEmpty, so both read as
            // "no data source".
            DataLayer.DataSourceName = "";
            DataLayer.BindingName = "";
            DataLayer.ConnectionString = "";
            DataLayer.DataSourceType = "";
            DataLayer.TableName = "";
            DataLayer.SQLCode = "";

            DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.DataElement_SetDataSource, UndoMode.All));
        
        }
       

        private void PictureWorkLayer_BitmapChanged(object sender, EventArgs e)
        {
            // The reference comparison, forced by the cast to object, skips the update when the
            // data layer already holds this exact Image instance. That is the case when the change
            // came from the data layer through the 'Image' case of NewObject_PropertyReplaced, so
            // it is not written back.
            if (DataLayer != null && DataLayer.Image != (object)Image)
            {
                DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.MetafileWorkLayer_SetImage));
                DataLayer.Image = Image;
                // Both side vectors are written inside the same begin/end pair as the image.
                DataLayer.Side0 = new Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.MetafileWorkLayer_SetImage));
            }
        }

        void PictureWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The angle is not stored by itself; the data layer keeps the rotated rectangle as
                // an anchor point plus two side vectors, so all three are copied inside one
                // UndoMode.All group.
                DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.PictureWorkLayer_SetAngle, UndoMode.All));
                DataLayer.AnchorPoint = new Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.PictureWorkLayer_SetAngle, UndoMode.All));
            }
        }

        private void PictureWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The enum members are stored as ints and the blanks carried over; the
                // 'TextAlignment' case of NewObject_PropertyReplaced and ConstructWorkLayer cast
                // the ints back to HorizontalAlignment and VerticalAlignment.
                Alignment a = new Alignment((int)TextFormat.Horizontal, TextFormat.HorizontalBlank, (int)TextFormat.Vertical, TextFormat.VerticalBlank);
                DataLayer.TextAlignment = a;
            }
        }

        private void PictureWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsLocked = IsLocked;
            }
        }

        private void WorkPicture_FontColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // Channels are stored as ints in A, R, G, B order; the 'FontColor' case and
                // ConstructWorkLayer rebuild the color with Color.FromArgb in the same order, so
                // opaque red (255, 255, 0, 0) round-trips unchanged.
                DataLayer.FontColor = new Color((int)FontColor.A, (int)FontColor.R, (int)FontColor.G, (int)FontColor.B);
            }
        }
        /// <summary>
        /// 操作完成时发生
        /// </summary>
        /// <param name="e">事件数据</param>
        protected override void OnOperateEnd(Fennerel.OperateEventArgs e)
        {
            // The base runs first, then the undo group that OnOperateStart opened for the same
            // command is closed.
            base.OnOperateEnd(e);
            if (DataLayer != null)
            {
                // This switch and the one in OnOperateStart list the same seven commands with the
                // same resource labels, so every group opened is closed; a command missing from
                // both opens and closes nothing. Any new command has to be added to both.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        // default(UndoMode) is the enum's zero value, unlike the UndoMode.All used
                        // for single property edits in this class.
                        DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.ActiveVisual_Move, default(UndoMode)));
                        break;
                    case "Control":
                        DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.ActiveVisual_Control, default(UndoMode)));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.ActiveVisual_Mirror, default(UndoMode)));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, default(UndoMode)));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.ActiveVisual_Rotate, default(UndoMode)));
                        break;
                    case "Shear":
                        DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.ActiveVisual_Shear, default(UndoMode)));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.ActiveVisual_Zoom, default(UndoMode)));
                        break;
                }
            }
        }

        /// <summary>
        /// 通知操作结束
        /// </summary>
        /// <param name="e">事件数据</param>
        protected override void NotifyOperateOver(Fennerel.OperateInfo e)
        {
            base.NotifyOperateOver(e);
            if (DataLayer != null)
            {
                // Copies the final rectangle into the data layer once the operation is over; these
                // writes open no begin/end pair of their own.
                DataLayer.AnchorPoint = new Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
            }
        }

        /// <summary>
        /// 操作开始时发生
        /// </summary>
        /// <param name="e">事件数据</param>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            // The undo group is opened before the base method runs, keyed by the command name
            // carried in the event data.
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.ActiveVisual_Move, default(UndoMode)));
                        break;
                    case "Control":
                        DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.ActiveVisual_Control, default(UndoMode)));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.ActiveVisual_Mirror, default(UndoMode)));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, default(UndoMode)));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.ActiveVisual_Rotate, default(UndoMode)));
                        break;
                    case "Shear":
                        DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.ActiveVisual_Shear, default(UndoMode)));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.ActiveVisual_Zoom, default(UndoMode)));
                        break;
                }
            }
            base.OnOperateStart(e);
        }

        private void WorkPicture_FontChanged(object sender, System.EventArgs e)
        {
            if (DataLayer != null)
            {
                // Style is stored as its int flag value, so combined styles survive: Bold | Italic
                // is 1 | 2 = 3, which is cast back to FontStyle when restored.
                DataLayer.Font = new Fennerel.DataLayers.Font(base.Font.Name, (double)base.Font.Size, (int)base.Font.Style);
            }
        }

        #endregion

        #region "构造模块"
        /// <summary>
        /// 初始化 PictureWorkLayer 类的新实例
        /// </summary>
        /// <param name="location">原始定位坐标</param>
        /// <param name="bCreate">是否创建对象，否则加载对象</param>
        public PictureWorkLayer(System.Drawing.PointF location, bool bCreate)
            : base(location, bCreate)
		{
            // BuildDataLayer runs before any base event is subscribed, so filling the new data
            // layer from the element's initial values does not pass through the change handlers
            // below.
            BuildDataLayer();

            // Each base change event gets a handler that copies the value into the data layer. The
            // parameterless constructor registers the same set, so a new handler must be added to
            // both constructors.
            base.TextChanged += new EventHandler(WordPicture_TextChanged);
			base.FontChanged += new EventHandler(WorkPicture_FontChanged);
			base.FontColorChanged += new EventHandler(WorkPicture_FontColorChanged);

			base.IsSelectedChanged += new EventHandler(PictureWorkLayer_IsSelectedChanged);
			base.IsBackgroundChanged += new EventHandler(PictureWorkLayer_IsBackgroundChanged);
			base.IsLockedChanged += new EventHandler(PictureWorkLayer_IsLockedChanged);

			base.TextFormatChanged += new EventHandler(PictureWorkLayer_TextFormatChanged);
			base.OriginSizeChanged += new EventHandler(PictureWorkLayer_OriginSizeChanged);
			base.AngleChanged += new EventHandler(PictureWorkLayer_AngleChanged);
			base.BitmapChanged += new EventHandler(PictureWorkLayer_BitmapChanged);
			// LocationChanged and SizeChanged are reached through this rather than base; both
			// handlers store the anchor and both sides in one undo group.
			this.LocationChanged += new EventHandler<LocationEventArgs>(PictureWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(PictureWorkLayer_SizeChanged);

            base.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(PictureWorkLayer_DataSourceChanged);
            base.FillDataValidChanged += new EventHandler(PictureWorkLayer_FillDataValidChanged);

            base.ProportionalZoomChanged += new EventHandler(PictureWorkLayer_ProportionalZoomChanged);

            base.DataFormatChanged+=new EventHandler(PictureWorkLayer_DataFormatChanged);
            base.PrecisionChanged += new EventHandler(PictureWorkLayer_PrecisionChanged);
            base.PrecisionOfAngleChanged += new EventHandler(PictureWorkLayer_PrecisionOfAngleChanged);
            base.DataSourceTypeChanged += new EventHandler(PictureWorkLayer_DataSourceTypeChanged);
            base.AutoAdjectFontSizeChanged+=new EventHandler(PictureWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// 初始化 PictureWorkLayer 类的新实例
        /// </summary>
        public PictureWorkLayer()
        {
            // Same order as the other constructor: build and fill the data layer first, then
            // subscribe.
            BuildDataLayer();

            base.TextChanged += new EventHandler(WordPicture_TextChanged);
            base.FontChanged += new EventHandler(WorkPicture_FontChanged);
            base.FontColorChanged += new EventHandler(WorkPicture_FontColorChanged);

            base.IsSelectedChanged += new EventHandler(PictureWorkLayer_IsSelectedChanged);
            base.IsBackgroundChanged += new EventHandler(PictureWorkLayer_IsBackgroundChanged);
            base.IsLockedChanged += new EventHandler(PictureWorkLayer_IsLockedChanged);

            base.TextFormatChanged += new EventHandler(PictureWorkLayer_TextFormatChanged);
            base.OriginSizeChanged += new EventHandler(PictureWorkLayer_OriginSizeChanged);
            base.AngleChanged += new EventHandler(PictureWorkLayer_AngleChanged);
            base.BitmapChanged += new EventHandler(PictureWorkLayer_BitmapChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(PictureWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(PictureWorkLayer_SizeChanged);

            base.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(PictureWorkLayer_DataSourceChanged);
            base.FillDataValidChanged += new EventHandler(PictureWorkLayer_FillDataValidChanged);

            base.ProportionalZoomChanged += new EventHandler(PictureWorkLayer_ProportionalZoomChanged);

            base.DataFormatChanged += new EventHandler(PictureWorkLayer_DataFormatChanged);
            base.PrecisionChanged += new EventHandler(PictureWorkLayer_PrecisionChanged);
            base.PrecisionOfAngleChanged += new EventHandler(PictureWorkLayer_PrecisionOfAngleChanged);
            base.DataSourceTypeChanged += new EventHandler(PictureWorkLayer_DataSourceTypeChanged);
            base.AutoAdjectFontSizeChanged += new EventHandler(PictureWorkLayer_AutoAdjectFontSizeChanged);
        }

        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            // Refreshes every stored property from the element just before the data layer
            // serializes; DataLayer is already set here, so BuildDataLayer only refills it.
            BuildDataLayer();
        }

        void PictureWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The size is kept only through the rectangle, so the anchor and both side vectors
                // are stored inside one UndoMode.All group labelled as a size change.
                DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.WorkLayer_SetSize,UndoMode.All));
                DataLayer.AnchorPoint = new Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.WorkLayer_SetSize, UndoMode.All));
            }
        }

        void PictureWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (DataLayer != null)
            {
                // A move changes the origin; both sides are rewritten in the same group so the
                // three stored values stay consistent.
                DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Resources.WorkLayer_SetLocation,UndoMode.All));
                DataLayer.AnchorPoint = new Point(ContainRectangle.Origin.X,ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Resources.WorkLayer_SetLocation, UndoMode.All));
            }
        }
        private void PictureWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // Converts the element's OriginSize into the data layer's own Size type, width and
                // height unchanged.
                DataLayer.OriginSize = new Fennerel.DataLayers.Size(OriginSize.Width, OriginSize.Height);
            }
        }

        private void PictureWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = IsBackground;
            }
        }

        private void PictureWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // Selection is stored in the data layer as well, and ConstructWorkLayer restores
                // it.
                DataLayer.IsSelected = IsSelected;
            }
        }

        private void WordPicture_TextChanged(object sender, System.EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The 'Text' case of NewObject_PropertyReplaced carries the value the other way.
                this.DataLayer.Text = this.Text;
            }
        }
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<PictureDataLayer> e)
        {
            // Outside listeners receive the replacement widened to IDataLayer before the
            // PropertyReplaced subscription is moved.
            if (DataLayerReplaced != null)
                DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            if (e.OldObject != null)
            {
                // The old layer must be detached, or its later property changes would still
                // overwrite this element.
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }
        }
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // Pulls the single property named by the data layer back into the element; names not
            // listed in the switch are ignored.
            if (_DataLayer == null)
                return;
            switch (e.PropertyName)
            {
                case "AutoAdjectFontSize":
                    AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                    break;
                case "Precision":
                    this.Precision = _DataLayer.Precision;
                    break;
                case "PrecisionOfAngle":
                    this.PrecisionOfAngle = _DataLayer.PrecisionOfAngle;
                    break;
                case "TableName":
                    {
                        // The data-source field cases only update an existing target; a missing
                        // target is created only in the 'DataSourceName' case.
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.TableName = this.DataLayer.TableName;
                            this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "ConnectionString":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                            this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "DataSourceType":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                            this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "DataSourceName":
                    {
                        // Clearing the name on the data layer while the target still has a
                        // non-empty name unbinds the element. For example, target named "Orders"
                        // and data-layer name set to "": the target becomes null, and the else
                        // branch does nothing because the name is empty.
                        if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                            this.TargetDataSource = null;
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                            this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        else
                        {
                            // With no target but a non-empty name, a new TargetDataSource is built
                            // from all six data-layer fields; the other five are read here because
                            // their own cases did nothing while there was no target.
                            if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                            {
                                this.TargetDataSource = new TargetDataSource
                                {
                                    BindingName = this.DataLayer.BindingName,
                                    TableName = this.DataLayer.TableName,
                                    ConnectionString = this.DataLayer.ConnectionString,
                                    TypeName = this.DataLayer.DataSourceType,
                                    SQLCode = this.DataLayer.SQLCode,
                                    Name = this.DataLayer.DataSourceName
                                };
                            }
                        }
                        break;
                    }
                case "BindingName":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                            this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "SQLCode":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                            this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "FillDataValid":
                    {
                        FillDataValid = _DataLayer.FillDataValid;
                        break;
                    }
                case "DataFormat":
                    {
                        DataFormat = _DataLayer.DataFormat;
                        break;
                    }
                case "FontColor":
                    {
                        // Reverse of WorkPicture_FontColorChanged, using the same A, R, G, B
                        // order.
                        FontColor = System.Drawing.Color.FromArgb(_DataLayer.FontColor.A, _DataLayer.FontColor.R, _DataLayer.FontColor.G, _DataLayer.FontColor.B);
                        break;
                    }
                case "Font":
                    {
                        // Size narrows from double to float and Style is cast back from its stored
                        // int to FontStyle.
                        Font = new System.Drawing.Font(_DataLayer.Font.FamilyName, (float)_DataLayer.Font.Size, (FontStyle)_DataLayer.Font.Style);
                        break;
                    }
                case "Text":
                    {
                        Text = _DataLayer.Text;
                        break;
                    }
                case "AnchorPoint":
                    {
                        // The rectangle is edited in place field by field, so a redraw of the
                        // element's region is requested explicitly afterwards; the Side0 and Side1
                        // cases do the same.
                        ContainRectangle.Origin.X = _DataLayer.AnchorPoint.X;
                        ContainRectangle.Origin.Y = _DataLayer.AnchorPoint.Y;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        break;
                    }
                case "Side0":
                    {
                        ContainRectangle.Side0.X = _DataLayer.Side0.X;
                        ContainRectangle.Side0.Y = _DataLayer.Side0.Y;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        break;
                    }
                case "Side1":
                    {
                        ContainRectangle.Side1.X = _DataLayer.Side1.X;
                        ContainRectangle.Side1.Y = _DataLayer.Side1.Y;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        break;
                    }
                case "IsSelected":
                    {
                        // IsSelected also requests a redraw, unlike IsBackground and IsLocked.
                        IsSelected = _DataLayer.IsSelected;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        break;
                    }
                case "IsBackground":
                    {
                        IsBackground = _DataLayer.IsBackground;
                        break;
                    }
                case "IsLocked":
                    {
                        IsLocked = _DataLayer.IsLocked;
                        break;
                    }
                case "TextAlignment":
                    {
                        AlignmentFormat a = new AlignmentFormat();
                        // The stored ints are cast back to the alignment enums; C# accepts the
                        // cast for any int, including one outside the enum's named values.
                        a.Horizontal = (HorizontalAlignment)_DataLayer.TextAlignment.Horizontal;
                        a.HorizontalBlank = (float)_DataLayer.TextAlignment.HorizontalBlank;
                        a.Vertical = (VerticalAlignment)_DataLayer.TextAlignment.Vertical;
                        a.VerticalBlank = (float)_DataLayer.TextAlignment.VerticalBlank;
                        TextFormat = a;
                        break;
                    }
                case "OriginSize":
                    {
                        // Rebuilt as a LengthSize from the stored width and height.
                        OriginSize = new Fennerel.Measurement.LengthSize(_DataLayer.OriginSize.Width, _DataLayer.OriginSize.Height);
                        break;
                    }
                // Any Image type is accepted here, not only a Bitmap.
                case "Image":
                    {
                        // A stored object that is not a System.Drawing.Image becomes null through
                        // the 'as' cast, which clears the picture.
                        Image = _DataLayer.Image as System.Drawing.Image;
                        break;
                    }
                case "ProportionalZoom":
                    {
                        ProportionalZoom = _DataLayer.ProportionalZoom;
                        break;
                    }
                case "PictureDataSourceType":
                    {
                        // The data layer keeps this value as PictureDataSourceType, apart from its
                        // DataSourceType string, which belongs to the bound data source.
                        DataSourceType = _DataLayer.PictureDataSourceType;
                        break;
                    }
            }
        }
        /// <summary>
        /// 创建新数据层
        /// </summary>
        public PictureDataLayer NewDataLayer()
        {
            // Always a new instance; BuildDataLayer fills it from the element.
            return new PictureDataLayer();
        }
        /// <summary>
        /// 构建关联数据层
        /// </summary>
        public void BuildDataLayer()
        {
            // Creates a data layer on first use, then overwrites its stored properties from the
            // element; the same method serves construction and the refresh before serialization.
            if (DataLayer == null)
                DataLayer = NewDataLayer();
            if (DataLayer == null)
                return;
            // None of these writes is wrapped in an undo group.
            DataLayer.FillDataValid = FillDataValid;
            DataLayer.DataFormat = DataFormat;
            if (TargetDataSource != null)
            {
                DataLayer.DataSourceName = TargetDataSource.Name;
                DataLayer.BindingName = TargetDataSource.BindingName;
                DataLayer.ConnectionString = TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = TargetDataSource.TypeName;
                DataLayer.TableName = TargetDataSource.TableName;
                DataLayer.SQLCode = TargetDataSource.SQLCode;
            }
            else
            {
                // Without a target all six data-source fields are blanked to empty strings,
                // matching UpdateDataLayerDataSource.
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
            }
            DataLayer.Text = base.Text;
            DataLayer.FontColor = new Color((int)FontColor.A, (int)FontColor.R, (int)FontColor.G, (int)FontColor.B);
            DataLayer.Font = new Fennerel.DataLayers.Font(Font.Name, (double)Font.Size, (int)Font.Style);
            DataLayer.AnchorPoint = new Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
            DataLayer.Side0 = new Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
            DataLayer.Side1 = new Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
            DataLayer.IsSelected = IsSelected;
            DataLayer.OriginSize = new Fennerel.DataLayers.Size(OriginSize.Width, OriginSize.Height);
            // Same int conversion of the alignment enums as PictureWorkLayer_TextFormatChanged.
            DataLayer.TextAlignment = new Alignment((int)TextFormat.Horizontal, TextFormat.HorizontalBlank, (int)TextFormat.Vertical, TextFormat.VerticalBlank);
            DataLayer.IsLocked = IsLocked;
            DataLayer.Image = Image;
            DataLayer.IsBackground = IsBackground;
            DataLayer.ProportionalZoom = ProportionalZoom;
            DataLayer.PictureDataSourceType = DataSourceType;
            DataLayer.AutoAdjectFontSize = AutoAdjectFontSize;

        }
        /// <summary>
        /// 根据数据层构造工作层
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {
                // The flag is set before any property is restored, so
                // PictureWorkLayer_ProportionalZoomChanged ignores changes made during the
                // restore.
                this.IsConstructing = true;
                if (DataLayer != null)
                {
                    FillDataValid = DataLayer.FillDataValid;
                    DataFormat = DataLayer.DataFormat;
                    // Three specific stored data-source names are replaced by fixed replacement
                    // names before the target is built or updated, so a layer saved under one of
                    // them binds under the replacement name.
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
                    // With no existing target, one is created only when the stored name is
                    // non-empty; an empty name leaves the element unbound.
                    if (this.TargetDataSource == null)
                    {
                        if ((!string.IsNullOrEmpty(DataLayer.DataSourceName)))
                        {
                            this.TargetDataSource = new TargetDataSource
                            {
                                BindingName = DataLayer.BindingName,
                                TableName = DataLayer.TableName,
                                ConnectionString = DataLayer.ConnectionString,
                                TypeName = DataLayer.DataSourceType,
                                SQLCode = DataLayer.SQLCode,
                                Name = DataLayer.DataSourceName
                            };
                        }
                    }
                    else
                    {
                        // An existing target is updated in place, not replaced, so the
                        // DataSourceChanged subscription made in OnDataSourceChanged stays
                        // attached.
                        this.TargetDataSource.BindingName = DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = DataLayer.TableName;
                        this.TargetDataSource.SQLCode = DataLayer.SQLCode;
                        this.TargetDataSource.Name = DataLayer.DataSourceName;
                    }
                    this.Text = DataLayer.Text;
                    this.FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
                    this.Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (System.Drawing.FontStyle)DataLayer.Font.Style);
                    // The saved image is restored as any Image type, not only a Bitmap.
                    this.Image = DataLayer.Image as System.Drawing.Image;
                    // The rectangle is restored field by field from the stored anchor point and
                    // side vectors.
                    ContainRectangle.Origin.X = DataLayer.AnchorPoint.X;
                    ContainRectangle.Origin.Y = DataLayer.AnchorPoint.Y;
                    ContainRectangle.Side0.X = DataLayer.Side0.X;
                    ContainRectangle.Side0.Y = DataLayer.Side0.Y;
                    ContainRectangle.Side1.X = DataLayer.Side1.X;
                    ContainRectangle.Side1.Y = DataLayer.Side1.Y;
                    this.IsSelected = DataLayer.IsSelected;
                    this.IsBackground = DataLayer.IsBackground;
                    this.IsLocked = DataLayer.IsLocked;
                    AlignmentFormat a = new AlignmentFormat();
                    a.Horizontal = (HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    a.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    a.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    a.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    this.TextFormat = a;
                    this.OriginSize = new Fennerel.Measurement.LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    Precision = DataLayer.Precision;

                    DataSourceType = DataLayer.PictureDataSourceType;
                    AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                    // InnerProportionalZoom is assigned instead of ProportionalZoom, as the last
                    // step, after the rectangle is restored.
                    this.InnerProportionalZoom = DataLayer.ProportionalZoom ;
                }
                this.IsConstructing = false;
            }
            catch (Exception ex)
            {
                // Any exception during the restore is shown to the user in a message box and is
                // not passed on to the caller.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
       
        /// <summary>
        /// 浏览图像文件
        /// </summary>
        public void BrowseImageFile()
        {
            // The dialog opens in the user's Pictures folder with the first filter entry selected;
            // FilterIndex counts from 1.
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            openFileDialog.Filter = Resources.LabelWorkLayer_AllImageFileFilter;
            openFileDialog.FilterIndex = 1;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Bitmap.FromFile is the static Image.FromFile, which returns whatever Image
                // subtype the file decodes to; if the dialog is cancelled the image stays
                // unchanged.
                this.Image = Bitmap.FromFile(openFileDialog.FileName);
            }
        }
        /// <summary>
        /// A single dialog instance is reused across calls, so values such as the last chosen file
        /// name carry over between browses.
        /// </summary>
        private OpenFileDialog openFileDialog = new OpenFileDialog();

        /// <summary>
        /// 编辑图形内容
        /// </summary>
        protected override void EditContentMethod()
        {
            // Editing this element's content means choosing a new image file.
            BrowseImageFile();
        }
    }
}
