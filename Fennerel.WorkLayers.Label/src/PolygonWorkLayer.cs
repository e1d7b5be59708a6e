/*
 * Keeps a polygon element and a PolygonDataLayer record in step in both directions. Change events
 * raised by the element copy each property into the data layer, while the data layer's
 * PropertyReplaced notifications go through NewObject_PropertyReplaced back into the element and
 * its vector polygon. BuildDataLayer pushes the element's whole state into the data layer, both at
 * construction and each time the data layer is about to serialize. ConstructWorkLayer pulls that
 * state back out to rebuild the element. Interactive operations and grouped updates are wrapped in
 * HandUndoBegin/HandUndoEnd calls on the data layer, and the target data source is mirrored there
 * as six string fields.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.Forms.Drawing;
using Fennerel.VectorGraphics;
using Fennerel.Barcodes;
using Fennerel.Measurement;
using Fennerel.DataLayers.Lable;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 表示多边形任务层。
    /// </summary>
    public class PolygonWorkLayer : Fennerel.Visual.Elements.InerraticPolygon, IWorkLayer<PolygonDataLayer>, IWorkLayer
    {
        /// <summary>
        /// Backing field for DataLayer. It is assigned only inside that property's setter, so the
        /// DataSerializing and PropertyReplaced subscriptions always follow whichever instance is
        /// current.
        /// </summary>
        private PolygonDataLayer _DataLayer;
        /// <summary>
        /// Set to true at the start of ConstructWorkLayer and back to false after its assignments
        /// finish. It is exposed read-only through IsConstructing.
        /// </summary>
        private bool _IsConstructing;

        /// <summary>
        /// 使用指定的位置和是否创建默认对象初始化 <see cref="PolygonWorkLayer"/> 类的新实例。
        /// </summary>
        /// <param name="location">
        /// 位置坐标值。
        /// </param>
        /// <param name="bCreate">
        /// 是否创建默认对象。
        /// </param>
        public PolygonWorkLayer(PointF location, bool bCreate)
            : base(location, bCreate)
        {
            // The data layer is created and filled before any handler is attached, so every
            // handler below finds a non-null DataLayer. The parameterless constructor repeats this
            // same sequence, so any new subscription has to be added in both places.
            BuildDataLayer();
            TextChanged += WorkPolygon_TextChanged;
            FontChanged += WorkPolygon_FontChanged;
            FontColorChanged += WorkPolygon_FontColorChanged;
            IsSelectedChanged += PolygonWorkLayer_IsSelectedChanged;
            SideCountChanged += PolygonWorkLayer_SideCountChanged;
            IsBackgroundChanged += PolygonWorkLayer_IsBackgroundChanged;
            IsLockedChanged += PolygonWorkLayer_IsLockedChanged;
            TextFormatChanged += PolygonWorkLayer_TextFormatChanged;
            OriginSizeChanged += PolygonWorkLayer_OriginSizeChanged;
            AngleChanged += PolygonWorkLayer_AngleChanged;
            StrokeColorChanged += PolygonWorkLayer_StrokeColorChanged;
            FillColorChanged += PolygonWorkLayer_FillColorChanged;
            LineWidthChanged += PolygonWorkLayer_LineWidthChanged;
            LineTypeChanged += PolygonWorkLayer_LineTypeChanged;
            IsRegularPolygonChanged += PolygonWorkLayer_IsRegularPolygonChanged;
            LocationChanged += PolygonWorkLayer_LocationChanged;
            SizeChanged += PolygonWorkLayer_SizeChanged;
            // This is the element's own DataSourceChanged event, which reports a replaced
            // TargetDataSource. Changes made inside the current source arrive through
            // NewObject_DataSourceChanged instead.
            DataSourceChanged += PolygonWorkLayer_DataSourceChanged;
            FillDataValidChanged += PolygonWorkLayer_FillDataValidChanged;
            DataFormatChanged += PolygonWorkLayer_DataFormatChanged;
            PrecisionChanged += PolygonWorkLayer_PrecisionChanged;
            PrecisionOfAngleChanged += PolygonWorkLayer_PrecisionOfAngleChanged;
            FilletRadiusChanged += PolygonWorkLayer_FilletRadiusChanged;
            AutoAdjectFontSizeChanged += PolygonWorkLayer_AutoAdjectFontSizeChanged;
        }

        /// <summary>
        /// Copies the element's AutoAdjectFontSize into the data layer. Like the other simple
        /// handlers, it does nothing while DataLayer is null, which happens after null is assigned
        /// through the setter.
        /// </summary>
        void PolygonWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.AutoAdjectFontSize = AutoAdjectFontSize;
            }
        }

        /// <summary>
        /// Mirrors FilletRadius into the data layer. The reverse direction is handled by the
        /// FilletRadius case of NewObject_PropertyReplaced.
        /// </summary>
        void PolygonWorkLayer_FilletRadiusChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FilletRadius = FilletRadius;
            }
        }

        /// <summary>
        /// Mirrors PrecisionOfAngle into the data layer. It is read back in ConstructWorkLayer and
        /// in the PrecisionOfAngle case.
        /// </summary>
        void PolygonWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PrecisionOfAngle = PrecisionOfAngle;
            }
        }

        /// <summary>
        /// Mirrors Precision into the data layer, with no undo bracket around the write.
        /// </summary>
        void PolygonWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Precision = Precision;
            }
        }

        /// <summary>
        /// Mirrors DataFormat into the data layer. BuildDataLayer copies the same value during a
        /// full sync.
        /// </summary>
        void PolygonWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.DataFormat = DataFormat;
            }
        }

        
        /// <summary>
        /// Mirrors FillDataValid into the data layer. BuildDataLayer and ConstructWorkLayer copy
        /// this value first, before the data-source fields.
        /// </summary>
        void PolygonWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillDataValid = FillDataValid;
            }
        }


        /// <summary>
        /// 触发 <see cref="DataSourceChanged"/> 事件。
        /// </summary>
        /// <param name="e">
        /// 触发事件的数据。
        /// </param>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            // Moves the subscription from the replaced source to the new one. As a result, only
            // edits inside the current source refresh the data layer, and the old source stops
            // calling back into this element.
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= this.NewObject_DataSourceChanged;
            }

            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += this.NewObject_DataSourceChanged;
            }

            // The base call runs after the subscriptions have moved.
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Runs when the current TargetDataSource reports a change of its own. All six data-source
        /// fields are recopied, not just the one that changed.
        /// </summary>
        void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<Data.DataSource> e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Runs when TargetDataSource itself is replaced, and goes through the same full recopy as
        /// an edit inside the source.
        /// </summary>
        void PolygonWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        ///  释放应用程序使用的资源并与之相关的信息。
        /// </summary>
        public override void Dispose()
        {
            // Removes the handler added in OnDataSourceChanged, so the current source holds no
            // callback into this element after disposal.
            if (this.TargetDataSource != null)
            {
                this.TargetDataSource.DataSourceChanged -= this.NewObject_DataSourceChanged;
            }

            base.Dispose();
        }

        /// <summary>
        /// Copies the target source's name, binding, connection string, type name, table and SQL
        /// text into the data layer as one unit, bracketed with the set-data-source label.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (DataLayer == null)
            {
                return;
            }
            
            // With a source, each field is copied as it is. Without one, all six fields become
            // empty strings rather than null, so later string comparisons on the data layer see ""
            // for an unbound element.
            if (this.TargetDataSource != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Set));
                DataLayer.DataSourceName = this.TargetDataSource.Name;
                DataLayer.BindingName = this.TargetDataSource.BindingName;
                DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                DataLayer.TableName = this.TargetDataSource.TableName;
                DataLayer.SQLCode = this.TargetDataSource.SQLCode;
                DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Set));
            }
            else
            {
                DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Set));
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
                DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Set));
            }
        }

        /// <summary>
        /// The LineType enum is stored as its int value. The LineType case of
        /// NewObject_PropertyReplaced casts it back.
        /// </summary>
        private void PolygonWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.LineType = (int)LineType;
            }
        }

        /// <summary>
        /// The float width is widened to double for storage. It is narrowed back to float when read
        /// from the data layer.
        /// </summary>
        private void PolygonWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.LineWidth = (double)LineWidth;
            }
        }

        /// <summary>
        /// The color is stored channel by channel as alpha, red, green and blue. Color.FromArgb
        /// rebuilds it from the same four values, so for example (255, 0, 128, 255) round-trips
        /// unchanged.
        /// </summary>
        private void PolygonWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillColor = new DataLayers.Color(FillColor.A,
                    FillColor.R, FillColor.G, FillColor.B);
            }
        }

        /// <summary>
        /// Stroke color uses the same four-channel ARGB conversion as the fill color.
        /// </summary>
        private void PolygonWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.StrokeColor = new DataLayers.Color(StrokeColor.A,
                    StrokeColor.R, StrokeColor.G, StrokeColor.B);
            }
        }

        /// <summary>
        /// The angle is read from the underlying vector polygon rather than from a property of this
        /// element. If Graph is not an InerraticPolygon, the change is not recorded.
        /// </summary>
        private void PolygonWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            Fennerel.VectorGraphics.InerraticPolygon polygon = Graph as Fennerel.VectorGraphics.InerraticPolygon;

            if (DataLayer != null && polygon != null)
            {
                // The single angle write is still bracketed, so the data layer records it under
                // the set-angle label.
                DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.PolygonWorkLayer_SetAngle, Fennerel.Undo.UndoMode.Set));
                DataLayer.Angle = polygon.Angle;
                DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.PolygonWorkLayer_SetAngle, Fennerel.Undo.UndoMode.Set));
            }
        }

        private void PolygonWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The horizontal and vertical enums are stored as ints and the blanks as doubles.
                // BuildDataLayer uses the same conversion, and the TextAlignment case of
                // NewObject_PropertyReplaced reverses it.
                DataLayers.Alignment align = new DataLayers.Alignment((int)TextFormat.Horizontal,
                        (double)TextFormat.HorizontalBlank, (int)TextFormat.Vertical,
                        (double)TextFormat.VerticalBlank);

                DataLayer.TextAlignment = align;
            }
        }

        /// <summary>
        /// Mirrors the locked flag into the data layer.
        /// </summary>
        private void PolygonWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsLocked = this.IsLocked;
            }
        }

        /// <summary>
        /// Font color uses the same ARGB channel conversion as the stroke and fill colors.
        /// </summary>
        private void WorkPolygon_FontColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FontColor = new DataLayers.Color(FontColor.A,
                    FontColor.R, FontColor.G, FontColor.B);
            }
        }
        /// <summary>
        /// Closes the undo bracket that OnOperateStart opened for the same command. The base call
        /// runs before the bracket is closed. Commands other than these seven neither open nor
        /// close a bracket.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);

            if (DataLayer != null)
            {
                // Command names are compared as exact strings. Each name here has to match one in
                // OnOperateStart, otherwise a bracket that was begun is never ended.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Control":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Mirror":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, Fennerel.Undo.UndoMode.None));
                        break;

                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Rotate":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Shear":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Zoom":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, Fennerel.Undo.UndoMode.None));
                        break;
                }
            }
        }

        /// <summary>
        /// After the base handling, copies the angle, both radii and the origin from the vector
        /// polygon into the data layer. These writes open no undo bracket of their own.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);

            Fennerel.VectorGraphics.InerraticPolygon polygon = Graph as Fennerel.VectorGraphics.InerraticPolygon;
            
            if (DataLayer != null && polygon != null)
            {
                DataLayer.Angle = polygon.Angle;
                DataLayer.LongAxesRadii = polygon.LongAxesRadii;
                DataLayer.ShortAxesRadii = polygon.ShortAxesRadii;
                // The polygon's origin is wrapped in the data layer's own Point type.
                // ConstructWorkLayer and the Origin case turn it back into a Dot2D.
                DataLayer.Origin = new DataLayers.Point(polygon.Origin.X, polygon.Origin.Y);
            }
        }

        /// <summary>
        /// Opens the bracket before calling the base, so anything the base changes while starting
        /// the operation is already inside it.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (DataLayer != null)
            {
                // These are the same seven command names and resource labels used in OnOperateEnd,
                // with UndoMode.None rather than Set.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Control":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Mirror":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, Fennerel.Undo.UndoMode.None));
                        break;

                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Rotate":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Shear":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, Fennerel.Undo.UndoMode.None));
                        break;

                    case "Zoom":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, Fennerel.Undo.UndoMode.None));
                        break;
                }
            }

            base.OnOperateStart(e);
        }

        /// <summary>
        /// Stores the family name, size and style (as an int). ConstructWorkLayer and the Font case
        /// rebuild a System.Drawing.Font from exactly these three values.
        /// </summary>
        private void WorkPolygon_FontChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Font = new DataLayers.Font(Font.Name, Font.Size, (int)Font.Style);
            }
        }

        /// <summary>
        /// 初始化 <see cref="PolygonWorkLayer"/> 类的新实例。
        /// </summary>
        public PolygonWorkLayer()
        {
            // Same setup as the located constructor: fill the data layer first, then attach every
            // change handler.
            BuildDataLayer();
            TextChanged += WorkPolygon_TextChanged;
            FontChanged += WorkPolygon_FontChanged;
            FontColorChanged += WorkPolygon_FontColorChanged;
            IsSelectedChanged += PolygonWorkLayer_IsSelectedChanged;
            SideCountChanged += PolygonWorkLayer_SideCountChanged;
            IsBackgroundChanged += PolygonWorkLayer_IsBackgroundChanged;
            IsLockedChanged += PolygonWorkLayer_IsLockedChanged;
            TextFormatChanged += PolygonWorkLayer_TextFormatChanged;
            OriginSizeChanged += PolygonWorkLayer_OriginSizeChanged;
            AngleChanged += PolygonWorkLayer_AngleChanged;
            StrokeColorChanged += PolygonWorkLayer_StrokeColorChanged;
            FillColorChanged += PolygonWorkLayer_FillColorChanged;
            LineWidthChanged += PolygonWorkLayer_LineWidthChanged;
            LineTypeChanged += PolygonWorkLayer_LineTypeChanged;
            IsRegularPolygonChanged += PolygonWorkLayer_IsRegularPolygonChanged;
            LocationChanged += PolygonWorkLayer_LocationChanged;
            SizeChanged += PolygonWorkLayer_SizeChanged;
            DataSourceChanged += PolygonWorkLayer_DataSourceChanged;
            FillDataValidChanged += PolygonWorkLayer_FillDataValidChanged;
            DataFormatChanged += PolygonWorkLayer_DataFormatChanged;
            PrecisionChanged += PolygonWorkLayer_PrecisionChanged;
            PrecisionOfAngleChanged += PolygonWorkLayer_PrecisionOfAngleChanged;
            FilletRadiusChanged += PolygonWorkLayer_FilletRadiusChanged;
            AutoAdjectFontSizeChanged += PolygonWorkLayer_AutoAdjectFontSizeChanged;
        }

        /// <summary>
        /// Raised by the data layer before it serializes. BuildDataLayer recopies the element's
        /// entire current state, so the saved values match the element at that moment.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        /// <summary>
        /// A size change is recorded as both radii plus the origin, grouped as one unit under the
        /// set-size label. The location handler below writes the same three values under a
        /// different label.
        /// </summary>
        private void PolygonWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            Fennerel.VectorGraphics.InerraticPolygon polygon = Graph as Fennerel.VectorGraphics.InerraticPolygon;

            if (DataLayer != null && polygon != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, Fennerel.Undo.UndoMode.Set));
                DataLayer.LongAxesRadii = polygon.LongAxesRadii;
                DataLayer.ShortAxesRadii = polygon.ShortAxesRadii;

                DataLayer.Origin = new DataLayers.Point(polygon.Origin.X, polygon.Origin.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, Fennerel.Undo.UndoMode.Set));
            }
        }

        /// <summary>
        /// A move rewrites the radii as well as the origin, all taken from the vector polygon.
        /// Nothing is recorded when Graph is not an InerraticPolygon.
        /// </summary>
        private void PolygonWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            Fennerel.VectorGraphics.InerraticPolygon polygon = Graph as Fennerel.VectorGraphics.InerraticPolygon;
            
            if (DataLayer != null && polygon != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, Fennerel.Undo.UndoMode.Set));
                DataLayer.LongAxesRadii = polygon.LongAxesRadii;
                DataLayer.ShortAxesRadii = polygon.ShortAxesRadii;
                DataLayer.Origin = new DataLayers.Point(polygon.Origin.X, polygon.Origin.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, Fennerel.Undo.UndoMode.Set));
            }
        }

        /// <summary>
        /// Mirrors the regular-polygon flag into the data layer.
        /// </summary>
        private void PolygonWorkLayer_IsRegularPolygonChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsRegularPolygon = IsRegularPolygon;
            }
        }
        
        /// <summary>
        /// OriginSize is copied as width and height into the data layer's Size type. The OriginSize
        /// case rebuilds a LengthSize from them.
        /// </summary>
        private void PolygonWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.OriginSize = new DataLayers.Size(OriginSize.Width, OriginSize.Height);
            }
        }

        /// <summary>
        /// Mirrors the background flag into the data layer.
        /// </summary>
        private void PolygonWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = this.IsBackground;
            }
        }

        /// <summary>
        /// Mirrors the number of sides into the data layer.
        /// </summary>
        private void PolygonWorkLayer_SideCountChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.SideCount = SideCount;
            }
        }

        /// <summary>
        /// Selection is stored in the data layer too, so a change of IsSelected there is applied
        /// back with a region refresh.
        /// </summary>
        private void PolygonWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsSelected = IsSelected;
            }
        }

        /// <summary>
        /// Mirrors the displayed text into the data layer.
        /// </summary>
        private void WorkPolygon_TextChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Text = Text;
            }
        }

        /// <summary>
        /// 获取或设置用于数据存储的数据层。
        /// </summary>
        [Browsable(false)]
        public PolygonDataLayer DataLayer
        {
            get
            {
                return _DataLayer;
            }
            set
            {
                // Assigning the instance that is already held does nothing, so no event is raised
                // and no handler is attached twice.
                if (value != _DataLayer)
                {
                    // The event arguments capture the old instance before the field is
                    // overwritten.
                    ObjectReplaceEventArgs<PolygonDataLayer> e = new ObjectReplaceEventArgs<PolygonDataLayer>(_DataLayer, value);
                    
                    if (_DataLayer != null)
                    {
                        // The DataSerializing subscription moves from the old layer to the new
                        // one. A replaced layer therefore no longer triggers BuildDataLayer on
                        // this element.
                        _DataLayer.DataSerializing -= this.DataLayer_DataSerializing;
                    }

                    _DataLayer = value;

                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing += this.DataLayer_DataSerializing;
                    }

                    // Raising the replacement also moves the PropertyReplaced subscription.
                    // Assigning null unhooks both events and leaves the element without a data
                    // layer.
                    this.OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// 触发 <see cref="DataLayerReplaced"/> 事件。
        /// </summary>
        /// <param name="e">
        /// 触发事件的数据。
        /// </param>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<PolygonDataLayer> e)
        {
            // Listeners receive the old and new layers re-wrapped as IDataLayer. They are notified
            // before the PropertyReplaced subscription moves to the new layer.
            if (DataLayerReplaced != null)
            {
                DataLayerReplaced(this, new ObjectReplaceEventArgs<DataLayers.IDataLayer>(e.OldObject, e.NewObject));
            }

            // Unhooking the old layer stops its later changes from being applied to this element.
            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= this.NewObject_PropertyReplaced;
            }

            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += this.NewObject_PropertyReplaced;
            }
        }

        /// <summary>
        /// Applies one changed data-layer property back onto the element, chosen by the property
        /// name string. Names that are not listed are ignored. The geometry cases write into the
        /// vector polygon and then call OnVisualUpdate for the element's update region.
        /// </summary>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // Checks the field directly. With no data layer, there is nothing to read the new
            // value from.
            if (_DataLayer == null)
            {
                return;
            }
            
            switch (e.PropertyName)
            {
                case "AutoAdjectFontSize":
                    base.AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                    break;

                case "FilletRadius":
                    base.FilletRadius = DataLayer.FilletRadius;
                    break;

                case "Precision":
                    base.Precision = DataLayer.Precision;
                    break;

                case "PrecisionOfAngle":
                    base.PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    break;

                // Data-source fields change the current TargetDataSource in place and refresh the
                // region. With no target source they are ignored here, and only a DataSourceName
                // change can create one.
                case "TableName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                // If the stored name becomes empty while the target source has a name, the target
                // source is removed. In that case the else branch finds an empty name and creates
                // nothing, so the element ends up unbound. A non-empty name with no target source
                // builds a new one.
                case "DataSourceName":
                    if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                        this.TargetDataSource = null;
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            // The new source takes all six stored fields from the data layer, with
                            // Name assigned last, and is then set as the element's
                            // TargetDataSource.
                            Data.TargetDataSource dataSource = new Data.TargetDataSource();
                            dataSource.BindingName = this.DataLayer.BindingName;
                            dataSource.TableName = this.DataLayer.TableName;
                            dataSource.ConnectionString = this.DataLayer.ConnectionString;
                            dataSource.TypeName = this.DataLayer.DataSourceType;
                            dataSource.SQLCode = this.DataLayer.SQLCode;
                            dataSource.Name = this.DataLayer.DataSourceName;
                            this.TargetDataSource = dataSource;
                        }
                    }
                    break;

                case "BindingName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "FillDataValid":
                    base.FillDataValid = DataLayer.FillDataValid;
                    break;
                    
                case "DataFormat":
                    base.DataFormat = DataLayer.DataFormat;
                    break;

                // Colors are rebuilt from the stored alpha, red, green and blue channels, the
                // reverse of the handlers that wrote them.
                case "StrokeColor":
                    base.StrokeColor = Color.FromArgb(DataLayer.StrokeColor.A,
                            DataLayer.StrokeColor.R, DataLayer.StrokeColor.G,
                            DataLayer.StrokeColor.B);
                    break;

                case "FillColor":
                    base.FillColor = Color.FromArgb(DataLayer.FillColor.A,
                            DataLayer.FillColor.R, DataLayer.FillColor.G,
                            DataLayer.FillColor.B);
                    break;

                case "FontColor":
                    base.FontColor = Color.FromArgb(DataLayer.FontColor.A,
                            DataLayer.FontColor.R, DataLayer.FontColor.G,
                            DataLayer.FontColor.B);
                    break;

                // The size is narrowed to float and the int style is cast back to FontStyle.
                case "Font":
                    base.Font = new Font(DataLayer.Font.FamilyName,
                        (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
                    break;

                case "Text":
                    Text = DataLayer.Text;
                    break;

                // The stored origin is cast to float for Dot2D before being written into the
                // vector polygon.
                case "Origin":
                    Fennerel.VectorGraphics.InerraticPolygon polygon2 = Graph as Fennerel.VectorGraphics.InerraticPolygon;
                    if (polygon2 != null)
                    {
                        polygon2.Origin = new Dot2D((float)DataLayer.Origin.X, (float)DataLayer.Origin.Y);
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                // Each radius case writes only its own axis into the vector polygon and refreshes
                // the region.
                case "LongAxesRadii":
                    Fennerel.VectorGraphics.InerraticPolygon polygon3 = Graph as Fennerel.VectorGraphics.InerraticPolygon;
                    if (polygon3 != null)
                    {
                        polygon3.LongAxesRadii = DataLayer.LongAxesRadii;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "ShortAxesRadii":
                    Fennerel.VectorGraphics.InerraticPolygon polygon4 = Graph as Fennerel.VectorGraphics.InerraticPolygon;
                    if (polygon4 != null)
                    {
                        polygon4.ShortAxesRadii = DataLayer.ShortAxesRadii;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                // Selection goes through the element's own setter, followed by an explicit region
                // refresh.
                case "IsSelected":
                    IsSelected = DataLayer.IsSelected;
                    OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;

                // The angle is written into the vector polygon rather than through the element,
                // then the region is refreshed.
                case "Angle":
                    Fennerel.VectorGraphics.InerraticPolygon polygon5 = Graph as Fennerel.VectorGraphics.InerraticPolygon;
                    if (polygon5 != null)
                    {
                        polygon5.Angle = DataLayer.Angle;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                // These remaining cases assign through the element's own property setters and
                // request no refresh of their own.
                case "SideCount":
                    SideCount = DataLayer.SideCount;
                    break;

                case "IsBackground":
                    IsBackground = DataLayer.IsBackground;
                    break;

                case "IsLocked":
                    IsLocked = DataLayer.IsLocked;
                    break;

                // Rebuilds an AlignmentFormat by casting the stored ints back to the alignment
                // enums and the doubles to floats, then assigns it as a whole.
                case "TextAlignment":
                    AlignmentFormat fmt = new AlignmentFormat();
                    fmt.Horizontal = (HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    fmt.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    fmt.Vertical = (VerticalAlignment) DataLayer.TextAlignment.Vertical;
                    fmt.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    TextFormat = fmt;
                    break;

                case "OriginSize":
                    // A LengthSize is rebuilt from the stored width and height.
                    OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    break;

                case "LineType":
                    LineType = (LineType)DataLayer.LineType;
                    break;

                case "LineWidth":
                    LineWidth = (float)DataLayer.LineWidth;
                    break;

                case "IsRegularPolygon":
                    IsRegularPolygon = DataLayer.IsRegularPolygon;
                    break;
            }
        }

        /// <summary>
        /// 创建新的数据层实例。
        /// </summary>
        /// <returns>
        /// 数据层实例。
        /// </returns>
        public PolygonDataLayer NewDataLayer()
        {
            // Returns a new data layer that is not yet filled. BuildDataLayer fills it when it is
            // used as the element's first layer.
            return new PolygonDataLayer();
        }

        /// <summary>
        /// 构建数据层。
        /// </summary>
        public void BuildDataLayer()
        {
            // Creates the layer on first use. Assigning it through the property also subscribes
            // DataSerializing and PropertyReplaced.
            if (DataLayer == null)
            {
                DataLayer = NewDataLayer();
            }

            if (DataLayer == null)
            {
                return;
            }

            // A full one-way copy from the element into the data layer. Unlike most geometry and
            // data-source handlers, these writes are not wrapped in HandUndoBegin/HandUndoEnd.
            DataLayer.FillDataValid = this.FillDataValid;
            DataLayer.DataFormat = this.DataFormat;

            // Follows the same rule as UpdateDataLayerDataSource: a missing target source is
            // stored as six empty strings.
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
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
            }

            DataLayer.LineWidth = (double)LineWidth;
            DataLayer.LineType = (int)LineType;
            DataLayer.StrokeColor = new DataLayers.Color(StrokeColor.A,
                    StrokeColor.R, StrokeColor.G, StrokeColor.B);
            DataLayer.FillColor = new DataLayers.Color(FillColor.A,
                    FillColor.R, FillColor.G, FillColor.B);
            DataLayer.Text = Text;
            DataLayer.FontColor = new DataLayers.Color(FontColor.A,
                    FontColor.R, FontColor.G, FontColor.B);

            DataLayer.Font = new DataLayers.Font(Font.Name, Font.Size, (int)Font.Style);

            // Origin, radii and angle are copied only when Graph is the vector polygon. Otherwise
            // those stored values are left as they were.
            Fennerel.VectorGraphics.InerraticPolygon polygon = Graph as Fennerel.VectorGraphics.InerraticPolygon;
            
            if (polygon != null)
            {
                DataLayer.Origin = new DataLayers.Point(polygon.Origin.X, polygon.Origin.Y);
                DataLayer.LongAxesRadii = polygon.LongAxesRadii;
                DataLayer.ShortAxesRadii = polygon.ShortAxesRadii;
                DataLayer.Angle = polygon.Angle;
            }

            DataLayer.IsSelected = this.IsSelected;
            DataLayer.SideCount = this.SideCount;
            DataLayer.OriginSize = new DataLayers.Size(OriginSize.Width, OriginSize.Height);
            // Alignment is stored using the same int/double conversion as the TextFormat handler.
            DataLayer.TextAlignment = new DataLayers.Alignment((int)TextFormat.Horizontal,
                (double)TextFormat.HorizontalBlank, (int)TextFormat.Vertical,
                (double)TextFormat.VerticalBlank);
            DataLayer.IsLocked = IsLocked;
            DataLayer.IsBackground = IsBackground;
            DataLayer.IsRegularPolygon = IsRegularPolygon;
            DataLayer.FilletRadius = FilletRadius;
            DataLayer.AutoAdjectFontSize = AutoAdjectFontSize;
        }

        /// <summary>
        /// 从数据层中重新构建可视层。
        /// </summary>
        public void ConstructWorkLayer()
        {
            // The reverse of BuildDataLayer: every stored value is read from the data layer and
            // assigned to the element and its vector polygon, with IsConstructing reading true
            // while this runs.
            try
            {
                this.IsConstructing = true;

                // With no data layer nothing is rebuilt, and IsConstructing returns to false.
                if (DataLayer != null)
                {
                    // Assigned through the base properties before the data source is set up.
                    base.FillDataValid = DataLayer.FillDataValid;
                    base.DataFormat = DataLayer.DataFormat;

                    // 将 "己卖出的定贝" 转换为 "已卖出的宝贝"
                    if (DataLayer.DataSourceName == "己卖出的定贝")
                    {
                        DataLayer.DataSourceName = "已卖出的宝贝";
                    }
                    // Each stored name is compared exactly against three specific values and
                    // rewritten to its replacement. Any other name, including an empty one, passes
                    // through unchanged.
                    if (DataLayer.DataSourceName == "己卖出的宝贝")
                    {
                        DataLayer.DataSourceName = "已卖出的宝贝";
                    }
                    if (DataLayer.DataSourceName == "己卖出宝贝明细")
                    {
                        DataLayer.DataSourceName = "已卖出宝贝明细";
                    }
                    // Without a target source, one is created only when a name is stored. An empty
                    // DataSourceName leaves the element unbound.
                    if (this.TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
                        {
                            Data.TargetDataSource dataSource = new Data.TargetDataSource();
                            dataSource.BindingName = DataLayer.BindingName;
                            dataSource.TableName = DataLayer.TableName;
                            dataSource.ConnectionString = DataLayer.ConnectionString;
                            dataSource.TypeName = DataLayer.DataSourceType;
                            dataSource.SQLCode = DataLayer.SQLCode;
                            dataSource.Name = DataLayer.DataSourceName;
                            this.TargetDataSource = dataSource;
                        }
                    }
                    else
                    {
                        // An existing source is updated in place, so the DataSourceChanged
                        // subscription attached in OnDataSourceChanged stays with it.
                        this.TargetDataSource.BindingName = DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = DataLayer.TableName;
                        this.TargetDataSource.SQLCode = DataLayer.SQLCode;
                        this.TargetDataSource.Name = DataLayer.DataSourceName;
                    }
                    Text = DataLayer.Text;
                    FillColor = Color.FromArgb(DataLayer.FillColor.A,
                            DataLayer.FillColor.R, DataLayer.FillColor.G,
                            DataLayer.FillColor.B);
                    StrokeColor = Color.FromArgb(DataLayer.StrokeColor.A,
                            DataLayer.StrokeColor.R, DataLayer.StrokeColor.G,
                            DataLayer.StrokeColor.B);
                    LineWidth = (float)DataLayer.LineWidth;
                    LineType = (LineType)DataLayer.LineType;
                    FontColor = Color.FromArgb(DataLayer.FontColor.A,
                            DataLayer.FontColor.R, DataLayer.FontColor.G,
                            DataLayer.FontColor.B);
                    Font = new Font(DataLayer.Font.FamilyName,
                        (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
                    // Geometry is written straight into the vector polygon and is skipped if Graph
                    // is not an InerraticPolygon.
                    Fennerel.VectorGraphics.InerraticPolygon polygon = Graph as Fennerel.VectorGraphics.InerraticPolygon;
                    if (polygon != null)
                    {
                        polygon.Origin = new Dot2D(DataLayer.Origin.X, DataLayer.Origin.Y);
                        polygon.LongAxesRadii = DataLayer.LongAxesRadii;
                        polygon.ShortAxesRadii = DataLayer.ShortAxesRadii;
                        polygon.Angle = DataLayer.Angle;
                    }

                    IsSelected = DataLayer.IsSelected;
                    SideCount = DataLayer.SideCount;
                    IsLocked = DataLayer.IsLocked;
                    // Converts the stored alignment back the same way as the TextAlignment case of
                    // NewObject_PropertyReplaced.
                    AlignmentFormat fmt = new AlignmentFormat();
                    fmt.Horizontal = (HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    fmt.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    fmt.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    fmt.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;

                    TextFormat = fmt;
                    OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);

                    IsBackground = DataLayer.IsBackground;
                    IsRegularPolygon = DataLayer.IsRegularPolygon;

                    // Restored last among the styling values, together with the fillet radius and
                    // font auto-sizing.
                    PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    Precision = DataLayer.Precision;
                    FilletRadius = DataLayer.FilletRadius;
                    AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                }

                this.IsConstructing = false;
            }
            catch (Exception ex)
            {
                // Any exception during the rebuild is shown as a message box with its message. The
                // method then returns normally without rethrowing.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        #region IWorkLayer Members

        /// <summary>
        /// Interface view of DataLayer for code that only knows IDataLayer.
        /// </summary>
        DataLayers.IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return DataLayer;
            }
            set
            {
                // The as cast turns any other IDataLayer type into null. Assigning one therefore
                // clears the data layer rather than throwing.
                DataLayer = value as PolygonDataLayer;
            }
        }

        /// <summary>
        /// Raised by OnDataLayerReplaced with both layers typed as IDataLayer.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<DataLayers.IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// Interface form of NewDataLayer, returning the same new PolygonDataLayer typed as
        /// IDataLayer.
        /// </summary>
        DataLayers.IDataLayer IWorkLayer.NewDataLayer()
        {
            return NewDataLayer();
        }

        #endregion

        /// <summary>
        /// 获取一个值，该值指示当前对象是否正在构建。
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            // Reads true while ConstructWorkLayer is running.
            get
            {
                return _IsConstructing;
            }
            // The setter is private. Only ConstructWorkLayer assigns it.
            private set
            {
                _IsConstructing = value;
            }
        }
    }
}
