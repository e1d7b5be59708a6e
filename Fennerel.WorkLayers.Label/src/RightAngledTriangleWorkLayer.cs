/*
 * Keeps an editable right-angled triangle shape and its serializable data layer object in step in
 * both directions. The constructors first take a full snapshot of the shape into a data layer
 * through BuildDataLayer, then subscribe to the shape's change events so that each later edit is
 * copied to the matching data layer property. In the other direction, the data layer's
 * PropertyReplaced event feeds NewObject_PropertyReplaced, which writes values back onto the
 * shape, and ConstructWorkLayer restores the whole shape from a loaded data layer. Drag operations
 * and geometry changes are wrapped in HandUndoBegin/HandUndoEnd pairs on the data layer so each
 * one is recorded as one undo step. The data source settings live in both places and are copied
 * between TargetDataSource and six string fields on the data layer.
 */
using System;
using System.Drawing;
using Fennerel.Visual;
using Fennerel.DataLayers;
using Fennerel.VectorGraphics;
using Fennerel.Visual.Elements;
using Fennerel.WorkLayers;
using Fennerel.WorkLayers.Label.Properties;
using Fennerel.DataLayers.Lable;
using System.Windows.Forms;
using Fennerel.Undo;
using Fennerel.Forms.Drawing;
using Point = Fennerel.DataLayers.Point;
using Color = System.Drawing.Color;
using Triangle = Fennerel.VectorGraphics.Triangle;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// The drawn triangle comes from the base visual element, and the IWorkLayer contract ties it
    /// to one RightAngledTriangleDataLayer that carries the values to be saved and undone.
    /// </summary>
    public class RightAngledTriangleWorkLayer : Fennerel.Visual.Elements.RightAngledTriangle, IWorkLayer<RightAngledTriangleDataLayer>
    {
        /// <summary>
        /// Backing field for DataLayer. Assign it only through the property setter, so that the
        /// DataSerializing and PropertyReplaced subscriptions follow the object that is currently
        /// attached.
        /// </summary>
        RightAngledTriangleDataLayer _DataLayer;
        /// <summary>
        /// Set to true for the duration of ConstructWorkLayer and read through the IsConstructing
        /// property; only ConstructWorkLayer writes it.
        /// </summary>
        bool _IsConstructing;

        #region 构造函数

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="location">创建位置</param>
        /// <param name="bCreate">是否创建当前图形</param>
        public RightAngledTriangleWorkLayer(PointF location, bool bCreate)
            : base(location, bCreate)
        {
            //构造数据
            BuildDataLayer();

            //字符串图元
            this.TextChanged += new EventHandler(WordRightAngledTriangle_TextChanged);
            //字体更改引起变动
            this.FontChanged += new EventHandler(WorkRightAngledTriangle_FontChanged);
            //字体颜色更改引起变动
            this.FontColorChanged += new EventHandler(WorkRightAngledTriangle_FontColorChanged);
            //是否选中更改引起变动
            this.IsSelectedChanged += new EventHandler(RightAngledTriangleWorkLayer_IsSelectedChanged);
            //是否背景更改引起变动
            this.IsBackgroundChanged += new EventHandler(RightAngledTriangleWorkLayer_IsBackgroundChanged);
            //是否锁住更改引起变动
            this.IsLockedChanged += new EventHandler(RightAngledTriangleWorkLayer_IsLockedChanged);
            //字体格式更改引起变动
            this.TextFormatChanged += new EventHandler(RightAngledTriangleWorkLayer_TextFormatChanged);
            //原始大小改变引起变动
            this.OriginSizeChanged += new EventHandler(RightAngledTriangleWorkLayer_OriginSizeChanged);
            //夹角变化引起的变动
            this.AngleChanged += new EventHandler(RightAngledTriangleWorkLayer_AngleChanged);

            //边线颜色变化引起的变动
            this.StrokeColorChanged += new EventHandler(RightAngledTriangleWorkLayer_StrokeColorChanged);
            //填充颜色变化引起的变动
            this.FillColorChanged += new EventHandler(RightAngledTriangleWorkLayer_FillColorChanged);
            //边线宽度变化引起的变动
            this.LineWidthChanged += new EventHandler(RightAngledTriangleWorkLayer_LineWidthChanged);
            //边线样式变化引起的变动
            this.LineTypeChanged += new EventHandler(RightAngledTriangleWorkLayer_LineTypeChanged);
            //位置改变
            this.LocationChanged += new EventHandler<LocationEventArgs>(RightAngledTriangleWorkLayer_LocationChanged);
            //大小改变
            this.SizeChanged += new EventHandler(RightAngledTriangleWorkLayer_SizeChanged);
            //数据源变化
            this.DataSourceChanged += new System.EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(this.RightAngledTriangleWorkLayer_DataSourceChanged);
            //填充数据有效变化
            this.FillDataValidChanged += new EventHandler(RightAngledTriangleWorkLayer_FillDataValidChanged);
            //数据格式变化
            this.DataFormatChanged += new EventHandler(RightAngledTriangleWorkLayer_DataFormatChanged);
            //精度变化
            this.PrecisionChanged += new EventHandler(RightAngledTriangleWorkLayer_PrecisionChanged);
            //角度精度变化
            this.PrecisionOfAngleChanged += new EventHandler(RightAngledTriangleWorkLayer_PrecisionOfAngleChanged);
            //圆角半径变化
            this.FilletRadiusChanged += new EventHandler(RightAngledTriangleWorkLayer_FilletRadiusChanged);
            //自动缩放文字变化
            this.AutoAdjectFontSizeChanged += new EventHandler(RightAngledTriangleWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// 构造
        /// </summary>
        public RightAngledTriangleWorkLayer()
        {
            //构造数据
            BuildDataLayer();

            //文本变化
            this.TextChanged += new EventHandler(WordRightAngledTriangle_TextChanged);
            //字体变化
            this.FontChanged += new EventHandler(WorkRightAngledTriangle_FontChanged);
            //字体颜色变化
            this.FontColorChanged += new EventHandler(WorkRightAngledTriangle_FontColorChanged);
            //选中状态变化
            this.IsSelectedChanged += new EventHandler(RightAngledTriangleWorkLayer_IsSelectedChanged);
            //背景状态变化
            this.IsBackgroundChanged += new EventHandler(RightAngledTriangleWorkLayer_IsBackgroundChanged);
            //锁定状态变化
            this.IsLockedChanged += new EventHandler(RightAngledTriangleWorkLayer_IsLockedChanged);
            //文本格式变化
            this.TextFormatChanged += new EventHandler(RightAngledTriangleWorkLayer_TextFormatChanged);
            //原始大小变化
            this.OriginSizeChanged += new EventHandler(RightAngledTriangleWorkLayer_OriginSizeChanged);
            //夹角变化
            this.AngleChanged += new EventHandler(RightAngledTriangleWorkLayer_AngleChanged);

            //边线颜色变化
            this.StrokeColorChanged += new EventHandler(RightAngledTriangleWorkLayer_StrokeColorChanged);
            //填充颜色变化
            this.FillColorChanged += new EventHandler(RightAngledTriangleWorkLayer_FillColorChanged);
            //边线宽度变化
            this.LineWidthChanged += new EventHandler(RightAngledTriangleWorkLayer_LineWidthChanged);
            //边线样式变化
            this.LineTypeChanged += new EventHandler(RightAngledTriangleWorkLayer_LineTypeChanged);
            //位置变化
            this.LocationChanged += new EventHandler<LocationEventArgs>(RightAngledTriangleWorkLayer_LocationChanged);
            //大小变化
            this.SizeChanged += new EventHandler(RightAngledTriangleWorkLayer_SizeChanged);
            //数据源变化
            this.DataSourceChanged += new System.EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(this.RightAngledTriangleWorkLayer_DataSourceChanged);
            //填充数据有效变化
            this.FillDataValidChanged += new EventHandler(RightAngledTriangleWorkLayer_FillDataValidChanged);
            //数据格式变化
            this.DataFormatChanged += new EventHandler(RightAngledTriangleWorkLayer_DataFormatChanged);
            //精度变化
            this.PrecisionChanged += new EventHandler(RightAngledTriangleWorkLayer_PrecisionChanged);
            //角度精度变化
            this.PrecisionOfAngleChanged += new EventHandler(RightAngledTriangleWorkLayer_PrecisionOfAngleChanged);
            //圆角半径变化
            this.FilletRadiusChanged += new EventHandler(RightAngledTriangleWorkLayer_FilletRadiusChanged);
            //自动缩放文字变化
            this.AutoAdjectFontSizeChanged += new EventHandler(RightAngledTriangleWorkLayer_AutoAdjectFontSizeChanged);
        }

        #region 操作响应

       
        /// <summary>
        /// Each simple handler from here on copies one shape property into the data layer with no
        /// undo grouping of its own, and does nothing while no data layer is attached.
        /// </summary>
        private void RightAngledTriangleWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
            }
        }

 
        private void RightAngledTriangleWorkLayer_FilletRadiusChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            { 
                this.DataLayer.FilletRadius = this.FilletRadius;
            }
        }

        /// <summary>
        /// Precision and PrecisionOfAngle are kept in the data layer only by these two handlers,
        /// because BuildDataLayer does not copy them; a later snapshot leaves whatever value the
        /// data layer already holds.
        /// </summary>
        private void RightAngledTriangleWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
            }
        }

        private void RightAngledTriangleWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Precision = this.Precision;
            }
        }

        /// <summary>
        /// DataFormat and FillDataValid are copied as they are, with no conversion, unlike the
        /// colour and font handlers further down.
        /// </summary>
        private void RightAngledTriangleWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            { 
                this.DataLayer.DataFormat = this.DataFormat;
            }
        }

        private void RightAngledTriangleWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            { 
                this.DataLayer.FillDataValid = this.FillDataValid;
            }
        }

        /// <summary>
        /// Moves the subscription to the inner DataSourceChanged event from the outgoing
        /// TargetDataSource to the incoming one before the base class runs. Replacing the
        /// underlying source inside the current target therefore refreshes the data layer, and a
        /// dropped target stops notifying this object. Unsubscribing from a null old object is
        /// skipped, so the first assignment works from an empty start.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(NewObject_DataSourceChanged);
            }
            
            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(NewObject_DataSourceChanged);
            }

            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Runs when the underlying source inside the attached TargetDataSource is replaced; the
        /// six data layer fields are refreshed from the target's current values.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<Fennerel.Data.DataSource> e)
        {
            this.UpdateDataLayerDataSource();
        }
        
        /// <summary>
        /// Runs when the TargetDataSource reference itself changes on this shape, and copies its
        /// settings into the data layer the same way.
        /// </summary>
        private void RightAngledTriangleWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            this.UpdateDataLayerDataSource();
        }
        
        /// <summary>
        /// Detaches from the current TargetDataSource so that it keeps no reference back to this
        /// object once the shape is disposed; the base disposal runs last.
        /// </summary>
        public override void Dispose()
        {
            if (this.TargetDataSource != null)
            {
                this.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(NewObject_DataSourceChanged);
            }
            base.Dispose();
        }

        /// <summary>
        /// Copies the six data source fields (name, binding name, connection string, type name,
        /// table name and SQL code) from TargetDataSource into the data layer. When there is no
        /// target, all six are set to empty strings. Either way the writes sit inside one
        /// HandUndoBegin/HandUndoEnd pair, so undoing a data source change restores all six
        /// together instead of one field at a time.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (this.DataLayer == null)
            {
                return;
            }

            if (this.TargetDataSource != null)
            {
                // Opens the undo group before the first field write; the matching HandUndoEnd
                // below must use the same operation info so both ends describe the same step.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Undo));

                this.DataLayer.DataSourceName = this.TargetDataSource.Name;
                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Undo));

            }
            else
            {
                // With no target, the fields are cleared to empty strings instead of null.
                // NewObject_PropertyReplaced and ConstructWorkLayer test the name with
                // string.IsNullOrEmpty, so an empty name means there is no data source.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Undo));

                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Undo));
            }
        }

        /// <summary>
        /// Converts the shape's AlignmentFormat into the data layer's Alignment. The horizontal and
        /// vertical enums are stored as ints and the blanks are carried across, and the
        /// TextAlignment case in NewObject_PropertyReplaced casts them back the same way.
        /// </summary>
        private void RightAngledTriangleWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                Alignment format = new Alignment((int)this.TextFormat.Horizontal,this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical,this.TextFormat.VerticalBlank);
                this.DataLayer.TextAlignment = format;
            }
        }

        private void RightAngledTriangleWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsLocked = this.IsLocked;
            }
        }     

        /// <summary>
        /// The data layer stores colours in its own Color type, built from the four ARGB components
        /// in A, R, G, B order. The reverse conversion uses Color.FromArgb with the same order, so
        /// a round trip keeps alpha.
        /// </summary>
        private void WorkRightAngledTriangle_FontColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            { 
                this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            }
        }

        /// <summary>
        /// Closes the undo group that OnOperateStart opened for the same command. The base runs
        /// first, so every change the base makes during the operation falls inside the group.
        /// Commands are matched by exact string, and an unknown command closes nothing, which is
        /// fine only because OnOperateStart also opens nothing for it. This list and the one in
        /// OnOperateStart must stay identical, or a HandUndoBegin would be left without its
        /// HandUndoEnd.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);

            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.None));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.None));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.None));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.None));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.None));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.None));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.None));
                        break;
                }
            }
        }
        /// <summary>
        /// After the base finishes an operation, the triangle's three points are read back from the
        /// graph into the data layer, so a move, rotate, mirror, shear or zoom is reflected in the
        /// saved geometry. If the graph is not a Triangle, nothing is copied.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            if (this.DataLayer != null)
            {
                Triangle triangle = base.Graph as Triangle;
                if (triangle != null)
                {
                    // The points are written in the order DotTwo, DotOne, Vertex, which is the
                    // same order used by the size, location, angle and snapshot paths.
                    this.DataLayer.DotTwo = new Point(triangle.DotTwo.X, triangle.DotTwo.Y);
                    this.DataLayer.DotOne = new Point(triangle.DotOne.X, triangle.DotOne.Y);
                    this.DataLayer.Vertex = new Point(triangle.Vertex.X, triangle.Vertex.Y);

                }
            }
        }
        /// <summary>
        /// Opens an undo group named after the operation before the base starts it. UndoMode.None
        /// is passed here, while property edits elsewhere use UndoMode.Undo. For example, a
        /// "Rotate" command opens a group labelled with the rotate resource, and OnOperateEnd later
        /// closes it with the same label.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.None));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.None));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.None));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.None));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.None));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.None));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.None));
                        break;
                }
            }

            base.OnOperateStart(e);
        }
        /// <summary>
        /// The data layer font is built from the family name, size and style cast to int. The Font
        /// case in NewObject_PropertyReplaced rebuilds a System.Drawing.Font from FamilyName, size
        /// and style.
        /// </summary>
        private void WorkRightAngledTriangle_FontChanged(object sender, EventArgs e)
        {

            if (this.DataLayer != null)
            {
                this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
            }
        }

        #endregion

        #endregion

        #region 数据层

        /// <summary>
        /// Hidden from property grids. The setter does nothing when the same reference is assigned
        /// again. Otherwise it builds the replace arguments with the old and new objects before the
        /// swap, moves the DataSerializing handler, and then calls OnDataLayerReplaced, which also
        /// moves the PropertyReplaced handler.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public RightAngledTriangleDataLayer DataLayer
        {
            get
            {
                return this._DataLayer;
            }
            set
            {
                if (value != this._DataLayer)
                {
                    // The arguments are created while _DataLayer still holds the old object, so
                    // listeners receive the real previous value rather than the new one twice.
                    ObjectReplaceEventArgs<RightAngledTriangleDataLayer> e = new ObjectReplaceEventArgs<RightAngledTriangleDataLayer>(this._DataLayer, value);
                    if (this._DataLayer != null)
                    {
                        this._DataLayer.DataSerializing -= new System.EventHandler(this.DataLayer_DataSerializing);
                    }

                    this._DataLayer = value;

                    if (this._DataLayer != null)
                    {
                        this._DataLayer.DataSerializing += new System.EventHandler(this.DataLayer_DataSerializing);
                    }


                    this.OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// Just before the data layer serializes, the whole shape state is copied into it again.
        /// Any property that no change handler copied is still current in what gets saved.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            this.BuildDataLayer();
        }

        
        /// <summary>
        /// A size change moves the triangle's points, so all three are copied inside one undo group
        /// labelled as a size change. Undo then restores them together.
        /// </summary>
        private void RightAngledTriangleWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            Triangle triangle = base.Graph as Triangle;
            if (this.DataLayer != null && triangle != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetSize, UndoMode.Undo));
                this.DataLayer.DotTwo = new Point(triangle.DotTwo.X, triangle.DotTwo.Y);
                this.DataLayer.DotOne = new Point(triangle.DotOne.X, triangle.DotOne.Y);
                this.DataLayer.Vertex = new Point(triangle.Vertex.X, triangle.Vertex.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetSize, UndoMode.Undo));
            }
        }

        /// <summary>
        /// Location changes are handled the same way as size changes, with the undo group labelled
        /// as a location change. The LocationEventArgs are not read; the new position is taken from
        /// the graph itself.
        /// </summary>
        private void RightAngledTriangleWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            Triangle triangle = base.Graph as Triangle;
            if (this.DataLayer != null && triangle != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetLocation, UndoMode.Undo));
                this.DataLayer.DotTwo = new Point(triangle.DotTwo.X, triangle.DotTwo.Y);
                this.DataLayer.DotOne = new Point(triangle.DotOne.X, triangle.DotOne.Y);
                this.DataLayer.Vertex = new Point(triangle.Vertex.X, triangle.Vertex.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetLocation, UndoMode.Undo));
            }
        }

        /// <summary>
        /// LineType is stored as its int enum value, and the LineType case in
        /// NewObject_PropertyReplaced casts it back to Forms.Drawing.LineType.
        /// </summary>
        private void RightAngledTriangleWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.LineType = (int)this.LineType;
            }
        }

        private void RightAngledTriangleWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.LineWidth = this.LineWidth;
            }
        }

        private void RightAngledTriangleWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
            }
        }

        private void RightAngledTriangleWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
            }
        }

        /// <summary>
        /// The undo group is opened whenever a data layer exists, even if the graph is not the more
        /// specific VectorGraphics.RightAngledTriangle that is checked here. In that case the group
        /// is closed again with no point writes inside it.
        /// </summary>
        private void RightAngledTriangleWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.RightAngledTriangleWorkLayer_SetAngle, UndoMode.Undo));
                Fennerel.VectorGraphics.RightAngledTriangle rightAngledTriangle = this.Graph as Fennerel.VectorGraphics.RightAngledTriangle;
                if (rightAngledTriangle != null)
                {
                    this.DataLayer.DotTwo = new Point(rightAngledTriangle.DotTwo.X, rightAngledTriangle.DotTwo.Y);
                    this.DataLayer.DotOne = new Point(rightAngledTriangle.DotOne.X, rightAngledTriangle.DotOne.Y);
                    this.DataLayer.Vertex = new Point(rightAngledTriangle.Vertex.X, rightAngledTriangle.Vertex.Y);

                }
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.RightAngledTriangleWorkLayer_SetAngle, UndoMode.Undo));
            }
        }

        /// <summary>
        /// OriginSize moves from a LengthSize to the data layer's Size using its width and height.
        /// The reverse case builds a LengthSize from the same two values.
        /// </summary>
        private void RightAngledTriangleWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            }
        }

        private void RightAngledTriangleWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsBackground = this.IsBackground;
            }
        }

        private void RightAngledTriangleWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsSelected = this.IsSelected;
            }
        }

        private void WordRightAngledTriangle_TextChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Text = this.Text;
            }
        }

        /// <summary>
        /// Tells outside listeners about the replacement first, typed as IDataLayer, and only then
        /// moves this object's PropertyReplaced subscription from the old data layer to the new
        /// one. As a result, changes that listeners make to the new data layer while handling
        /// DataLayerReplaced do not reach NewObject_PropertyReplaced.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<RightAngledTriangleDataLayer> e)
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
        /// Carries a data layer property change, such as one coming from undo, redo or another
        /// editor, back onto the shape, chosen by property name. Each case converts types the
        /// opposite way from the matching change handler. Assigning a shape property here can fire
        /// that handler, which writes the converted value back into the data layer. Names that are
        /// not listed are ignored.
        /// </summary>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (this._DataLayer == null)
            {
                return;
            }

            switch (e.PropertyName)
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
                // The data source field cases only update an existing TargetDataSource and then
                // request a redraw of the shape's region. With no target, the value stays in the
                // data layer alone, and it is picked up when a later DataSourceName change builds
                // a new target from all six fields.
                case "TableName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true,true));
                    }
                    break;
                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true,true));
                    }
                    break;
                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true,true));
                    }
                    break;
                // An empty name in the data layer while the target still has a non-empty name
                // drops the target. For example, a data layer name of "" against a target named
                // "A" sets TargetDataSource to null, and the empty check below then stops. A
                // non-empty name with no target builds a new target from all six data layer
                // fields; with an existing target, only its name is changed and the shape is
                // redrawn.
                case "DataSourceName":
                    if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                        this.TargetDataSource = null;
                    if (this.TargetDataSource == null)
                    {
                        if (string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            break;

                        }
                        Fennerel.Data.TargetDataSource source = new Fennerel.Data.TargetDataSource();
                        source.BindingName = this.DataLayer.BindingName;
                        source.TableName = this.DataLayer.TableName;
                        source.ConnectionString = this.DataLayer.ConnectionString;
                        source.TypeName = this.DataLayer.DataSourceType;
                        source.SQLCode = this.DataLayer.SQLCode;
                        source.Name = this.DataLayer.DataSourceName;
                        this.TargetDataSource = source;
                    }
                    else
                    {
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true,true));
                    }
                    break;
                case "BindingName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true,true));
                    }
                    break;
                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true,true));
                    }
                    break;
                case "FillDataValid":
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    break;
                case "DataFormat":
                    this.DataFormat = this.DataLayer.DataFormat;
                    break;
                case "FillColor":
                    this.FillColor = Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    break;
                case "StrokeColor":
                    this.StrokeColor = Color.FromArgb(this.DataLayer.StrokeColor.A, this.DataLayer.StrokeColor.R, this.DataLayer.StrokeColor.G, this.DataLayer.StrokeColor.B);
                    break;
                case "FontColor":
                    this.FontColor = Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    break;
                case "Font":
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (System.Drawing.FontStyle)this.DataLayer.Font.Style);
                    break;
                case "Text":
                    this.Text = this.DataLayer.Text;
                    break;
                // Changing Vertex writes the vertex and also DotTwo from the data layer onto the
                // graph, so DotTwo ends up at the data layer's value after the vertex moves. The
                // DotOne case below does the same with DotOne. After either case the shape's
                // update region is redrawn.
                case "Vertex":
                    Triangle tri = base.Graph as Triangle;
                    if (tri != null)
                    {
                        tri.Vertex = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.Vertex.X, this.DataLayer.Vertex.Y);
                        tri.DotTwo = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotTwo.X, this.DataLayer.DotTwo.Y);
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));

                    }
                    break;
                case "DotOne":
                    Triangle dotone = base.Graph as Triangle;
                    if (dotone != null)
                    {
                        dotone.DotOne = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotOne.X, this.DataLayer.DotOne.Y);
                        dotone.DotTwo = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotTwo.X, this.DataLayer.DotTwo.Y);
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                // A DotTwo change touches only that point before the redraw.
                case "DotTwo":
                    Triangle dottwo = base.Graph as Triangle;
                    if (dottwo != null)
                    {
                        dottwo.DotTwo = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotTwo.X, this.DataLayer.DotTwo.Y);
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "IsSelected":
                    this.IsSelected = this.DataLayer.IsSelected;
                    break;
                case "IsBackground":
                    this.IsBackground = this.DataLayer.IsBackground;
                    break;
                case "IsLocked":
                    this.IsLocked = this.DataLayer.IsLocked;
                    break;
                // The stored ints become the Forms.Drawing alignment enums and the blanks become
                // floats. The full AlignmentFormat is assigned at once, which fires
                // TextFormatChanged a single time rather than once per member.
                case "TextAlignment":
                    AlignmentFormat format = new AlignmentFormat(); 
                    format.Horizontal = (Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                    format.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                    format.Vertical = (Forms.Drawing.VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                    format.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank; 
                    this.TextFormat = format;
                    break;
                case "OriginSize":
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    break;
                case "LineType":
                    this.LineType = (Forms.Drawing.LineType)this.DataLayer.LineType;
                    break;
                case "LineWidth":
                    this.LineWidth = (float)this.DataLayer.LineWidth;
                    break;
            }
        }

        /// <summary>
        /// Creates an empty data layer of the concrete type. BuildDataLayer uses it when nothing is
        /// attached, and IWorkLayer.NewDataLayer returns it as an IDataLayer.
        /// </summary>
        public RightAngledTriangleDataLayer NewDataLayer()
        {
            return new RightAngledTriangleDataLayer();
        }

        /// <summary>
        /// Copies the shape's current state into the data layer, creating and attaching one first
        /// if none exists; creating it also subscribes this object to its events. There is no undo
        /// grouping here, because the constructors and DataSerializing call this as a snapshot, not
        /// as a user edit. Precision and PrecisionOfAngle are not part of the copy.
        /// </summary>
        public void BuildDataLayer()
        {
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
            // The data source fields follow the same rule as UpdateDataLayerDataSource: the
            // target's six values, or six empty strings when there is no target.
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
            this.DataLayer.IsSelected = this.IsSelected;
            // Geometry is copied only when the graph is a Triangle; otherwise the data layer keeps
            // the points it already has.
            Triangle triangle= base.Graph as Triangle;
            if (triangle != null)
            {
                this.DataLayer.DotTwo = new Point(triangle.DotTwo.X, triangle.DotTwo.Y);
                this.DataLayer.DotOne = new Point(triangle.DotOne.X, triangle.DotOne.Y);
                this.DataLayer.Vertex = new Point(triangle.Vertex.X, triangle.Vertex.Y);
            }
            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            this.DataLayer.TextAlignment = new Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical,this.TextFormat.VerticalBlank);
            this.DataLayer.IsLocked = this.IsLocked;
            this.DataLayer.IsBackground = this.IsBackground;
            this.DataLayer.FilletRadius = this.FilletRadius;
            this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
        }

        /// <summary>
        /// Restores the shape from the attached data layer, which is the reverse of BuildDataLayer,
        /// with IsConstructing set to true while it runs. Any exception is caught and its message
        /// is shown in a message box instead of being rethrown.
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

                    // Three particular stored data source names are rewritten in the data layer to
                    // their replacement names before anything reads the name. Both the target
                    // built below and an existing target then receive the rewritten value.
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

                    // With no target and a non-empty name, a new TargetDataSource is built from
                    // the six data layer fields; an empty name leaves the shape without one. An
                    // existing target is overwritten field by field and keeps its identity, with
                    // Name set last.
                    if (this.TargetDataSource == null)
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
                    else
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                    }

                    // Each assignment from here on can fire the matching change handler, which
                    // writes the converted value back into the data layer. The conversions
                    // therefore need to round-trip to the same value.
                    this.Text = this.DataLayer.Text;
                    this.FillColor = Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    this.StrokeColor = Color.FromArgb(this.DataLayer.StrokeColor.A, this.DataLayer.StrokeColor.R, this.DataLayer.StrokeColor.G, this.DataLayer.StrokeColor.B);
                    this.LineWidth = (float)this.DataLayer.LineWidth;
                    this.LineType = (Forms.Drawing.LineType)this.DataLayer.LineType;

                    this.FontColor = Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (System.Drawing.FontStyle)this.DataLayer.Font.Style);
                    this.IsSelected = this.DataLayer.IsSelected;
                    // The three points are set directly on the graph, with no redraw request,
                    // unlike the point cases in NewObject_PropertyReplaced.
                    Triangle triangle= base.Graph as Triangle;
                    if (triangle != null)
                    {
                        triangle.Vertex = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.Vertex.X, this.DataLayer.Vertex.Y);
                        triangle.DotOne = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotOne.X, this.DataLayer.DotOne.Y);
                        triangle.DotTwo = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotTwo.X, this.DataLayer.DotTwo.Y);
                    }
                    this.IsLocked = this.DataLayer.IsLocked;
                    AlignmentFormat format = new AlignmentFormat();
                    format.Horizontal = (Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                    format.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                    format.Vertical = (Forms.Drawing.VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                    format.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank; 
                    this.TextFormat = format;
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    this.IsBackground = this.DataLayer.IsBackground;

                    // These four are restored last; Precision and PrecisionOfAngle are restored
                    // here even though BuildDataLayer does not save them.
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    this.Precision = this.DataLayer.Precision;
                    this.FilletRadius = this.DataLayer.FilletRadius;
                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;

                }
                this.IsConstructing = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region IWorkLayer 成员

        /// <summary>
        /// The non-generic interface view of DataLayer. The setter casts with "as", so assigning a
        /// data layer of any other type stores null, which detaches the current data layer and
        /// raises DataLayerReplaced with a null new object.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                this.DataLayer = value as RightAngledTriangleDataLayer;
            }
        }

        /// <summary>
        /// Raised from OnDataLayerReplaced with the old and new data layers typed as IDataLayer. It
        /// is not raised when the same object is assigned again.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// Explicit interface version that returns the result of the public NewDataLayer as an
        /// IDataLayer.
        /// </summary>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        }

        #endregion

        #region IWorkLayer<RightAngledTriangleDataLayer> 成员
        
        /// <summary>
        /// Hidden from property grids. It has a private setter, so only this class changes the
        /// flag, and it reads true while ConstructWorkLayer copies data layer values onto the
        /// shape.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsConstructing
        {
            get
            {
                return this._IsConstructing;
            }
            private set
            {
                this._IsConstructing = value;
            }

        }
        #endregion
    }
}
