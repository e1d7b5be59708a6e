/*
 * Keeps an isosceles-triangle label element and its IsocelesTriangleDataLayer in step in both
 * directions. When a property changes on the visual side, an event fires; the handlers attached in
 * both constructors then copy that one value into the data layer. PropertyReplaced notifications
 * from the data layer go the other way: they are routed by property name back onto the visual
 * properties and the vector graph. BuildDataLayer pushes every value at once and also runs
 * whenever the data layer raises DataSerializing, while ConstructWorkLayer pulls every value back
 * with IsConstructing set during the copy. Multi-field edits, such as the three triangle points or
 * the six data-source fields, are bracketed by HandUndoBegin/HandUndoEnd pairs, and interactive
 * operations open and close undo groups keyed by their command name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using Fennerel.Visual.Elements;
using Fennerel.VectorGraphics;
using Fennerel.DataLayers.Lable;
using Fennerel.DataLayers;
using Fennerel.Visual;
using Fennerel.Forms.Drawing;
using Fennerel.Data;
using Fennerel.Measurement;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 等腰三角形工作图层。
    /// </summary>
    public class IsocelesTriangleWorkLayer : Fennerel.Visual.Elements.IsocelesTriangle, IWorkLayer<IsocelesTriangleDataLayer>, IWorkLayer
    {
        #region IsocelesTriangleWorkLayer 构造函数。
        /// <summary>
        /// 根据位置和是否即时绘制创建一个实例。
        /// </summary>
        /// <param name="location">指定绘制位置。</param>
        /// <param name="bCreate">指定是否立即绘制。</param>
        public IsocelesTriangleWorkLayer(PointF location, bool bCreate)
            : base(location, bCreate)
        {
            //初始化。
            this.BuildDataLayer();
            // BuildDataLayer has already run above, before any of these subscriptions exist, so
            // the initial full copy is written directly and none of the per-property handlers fire
            // for it. The same list of subscriptions is repeated in the parameterless constructor,
            // so a handler added here must be added there too.
            this.TextChanged += new EventHandler(WordIsocelesTriangle_TextChanged);
            this.FontChanged += new EventHandler(WorkIsocelesTriangle_FontChanged);
            this.FontColorChanged += new EventHandler(WorkIsocelesTriangle_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(IsocelesTriangleWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(IsocelesTriangleWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(IsocelesTriangleWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(IsocelesTriangleWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(IsocelesTriangleWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(IsocelesTriangleWorkLayer_AngleChanged);
            this.StrokeColorChanged += new EventHandler(IsocelesTriangleWorkLayer_StrokeColorChanged);
            this.FillColorChanged += new EventHandler(IsocelesTriangleWorkLayer_FillColorChanged);
            this.LineWidthChanged += new EventHandler(IsocelesTriangleWorkLayer_LineWidthChanged);
            this.LineTypeChanged += new EventHandler(IsocelesTriangleWorkLayer_LineTypeChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(IsocelesTriangleWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(IsocelesTriangleWorkLayer_SizeChanged);
            this.DataSourceChanged += new EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(IsocelesTriangleWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(IsocelesTriangleWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(IsocelesTriangleWorkLayer_DataFormatChanged);
            this.PrecisionChanged += new EventHandler(IsocelesTriangleWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(IsocelesTriangleWorkLayer_PrecisionOfAngleChanged);
            this.FilletRadiusChanged += new EventHandler(IsocelesTriangleWorkLayer_FilletRadiusChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(IsocelesTriangleWorkLayer_AutoAdjectFontSizeChanged);
        }
        /// <summary>
        /// Each per-property handler below follows one pattern: if a data layer is attached, copy
        /// the single changed value into it; with no data layer the change is silently dropped.
        /// </summary>
        void IsocelesTriangleWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
        }
        /// <summary>
        /// Mirrors FilletRadius into the data layer; the reverse direction is the "FilletRadius"
        /// case of NewObject_PropertyReplaced.
        /// </summary>
        void IsocelesTriangleWorkLayer_FilletRadiusChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.FilletRadius = this.FilletRadius;
        }
        /// <summary>
        /// Pushes the angle precision; ConstructWorkLayer and the "PrecisionOfAngle" case restore
        /// it from the data layer.
        /// </summary>
        void IsocelesTriangleWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
        }
        /// <summary>
        /// Pushes the numeric precision; the "Precision" case of NewObject_PropertyReplaced is its
        /// counterpart.
        /// </summary>
        void IsocelesTriangleWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.Precision = this.Precision;
        }
        /// <summary>
        /// Pushes the data format value unchanged; the type is shared by both sides, so no
        /// conversion is needed.
        /// </summary>
        void IsocelesTriangleWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.DataFormat = this.DataFormat;
        }
        /// <summary>
        /// The data layer stores the line type as a plain int, so the enum is cast here and cast
        /// back to LineType in the "LineType" case and in ConstructWorkLayer.
        /// </summary>
        void IsocelesTriangleWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.LineType = (int)this.LineType;
        }
        void IsocelesTriangleWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            // Pushes the line width; the reverse path casts the stored value back to float.
            if (this.DataLayer != null)
                this.DataLayer.LineWidth = this.LineWidth;
        }
        /// <summary>
        /// Colors are stored in the data layer as separate A, R, G, B components rather than as a
        /// System.Drawing.Color.
        /// </summary>
        void IsocelesTriangleWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            // Component order is alpha first, for example opaque red becomes (255, 255, 0, 0); the
            // "FillColor" case rebuilds it with Color.FromArgb in the same order.
            if (this.DataLayer != null)
                this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
        }
        /// <summary>
        /// Same ARGB component copy as the fill color, for the outline color.
        /// </summary>
        void IsocelesTriangleWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
        }
        void IsocelesTriangleWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            // The visual AlignmentFormat is flattened into the data layer's Alignment: the
            // horizontal and vertical enums become ints and each keeps its blank margin, in the
            // order horizontal, horizontal blank, vertical, vertical blank.
            if (this.DataLayer != null)
            {
                //构造新的对齐格式。
                Fennerel.DataLayers.Alignment newAlignment = new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);

                // A new Alignment object is assigned as a whole instead of mutating the existing
                // one.
                this.DataLayer.TextAlignment = newAlignment;
            }
        }
        /// <summary>
        /// Mirrors the lock flag; the "IsLocked" case copies it back.
        /// </summary>
        void IsocelesTriangleWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.IsLocked = this.IsLocked;
        }
        /// <summary>
        /// Pushes the text color as ARGB components, matching the "FontColor" case on the way back.
        /// </summary>
        void WorkIsocelesTriangle_FontColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
        }
        /// <summary>
        /// 操作结束后。
        /// </summary>
        /// <param name="e">引发操作发生之后事件的传递内容。</param>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            //执行基类操作。
            base.OnOperateEnd(e);

            // Closes the undo group opened in OnOperateStart for the same command; the base
            // handler has already run, so the operation's changes are complete before HandUndoEnd
            // records them.
            if (this.DataLayer != null)
                switch (e.OperateInfo.Command)
                {
                    // Only these seven command names are bracketed; any other command reaches
                    // neither HandUndoBegin nor HandUndoEnd. Each label must match the one used
                    // for the same command in OnOperateStart.
                    case "Move":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom));
                        break;
                }
        }
        /// <summary>
        /// 当发生运行图样动画完成而采取的操作。
        /// </summary>
        /// <param name="e">操作信息的详细内容。</param>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            //执行基类操作。
            base.NotifyOperateOver(e);

            // After a completed operation the three triangle points are copied from the vector
            // graph into the data layer, with no HandUndoBegin/HandUndoEnd bracket of its own.
            if (this.DataLayer != null)
            {
                // If Graph is not the vector IsocelesTriangle, the cast yields null and nothing is
                // copied.
                Fennerel.VectorGraphics.IsocelesTriangle Isosceles = this.Graph as Fennerel.VectorGraphics.IsocelesTriangle;
                if (Isosceles != null)
                {
                    // The points are written in the order DotTwo, DotOne, Vertex, the same order
                    // the size, location and angle handlers use.
                    this.DataLayer.DotTwo = new Fennerel.DataLayers.Point(Isosceles.DotTwo.X, Isosceles.DotTwo.Y);
                    this.DataLayer.DotOne = new Fennerel.DataLayers.Point(Isosceles.DotOne.X, Isosceles.DotOne.Y);
                    this.DataLayer.Vertex = new Fennerel.DataLayers.Point(Isosceles.Vertex.X, Isosceles.Vertex.Y);
                }
            }
        }
        /// <summary>
        /// 操作开始之前。
        /// </summary>
        /// <param name="e">引发操作发生之前事件的传递内容。</param>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            // Opens the undo group before the base start handler runs, so anything the base
            // changes falls inside the group. Commands outside these seven cases open no group,
            // which keeps them from needing a matching HandUndoEnd in OnOperateEnd.
            if (this.DataLayer != null)
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom));
                        break;
                }

            //执行基类操作。
            base.OnOperateStart(e);
        }
        /// <summary>
        /// Converts the GDI+ font into the data layer's font triple of family name, size and style;
        /// the style flags become an int.
        /// </summary>
        void WorkIsocelesTriangle_FontChanged(object sender, EventArgs e)
        {
            // The reverse conversion in the "Font" case reads FamilyName and casts the stored
            // style int back to FontStyle.
            if (this.DataLayer != null)
                this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
        }
        #endregion

        #region IsocelesTriangleWorkLayer 构造函数。
        /// <summary>
        /// 进行标准初始化。
        /// </summary>
        public IsocelesTriangleWorkLayer()
            : base()
        {
            //初始化。
            this.BuildDataLayer();

            // Same subscriptions as the positioned constructor, again attached only after
            // BuildDataLayer has filled the new data layer.
            this.TextChanged += new EventHandler(WordIsocelesTriangle_TextChanged);
            this.FontChanged += new EventHandler(WorkIsocelesTriangle_FontChanged);
            this.FontColorChanged += new EventHandler(WorkIsocelesTriangle_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(IsocelesTriangleWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(IsocelesTriangleWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(IsocelesTriangleWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(IsocelesTriangleWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(IsocelesTriangleWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(IsocelesTriangleWorkLayer_AngleChanged);
            this.StrokeColorChanged += new EventHandler(IsocelesTriangleWorkLayer_StrokeColorChanged);
            this.FillColorChanged += new EventHandler(IsocelesTriangleWorkLayer_FillColorChanged);
            this.LineWidthChanged += new EventHandler(IsocelesTriangleWorkLayer_LineWidthChanged);
            this.LineTypeChanged += new EventHandler(IsocelesTriangleWorkLayer_LineTypeChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(IsocelesTriangleWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(IsocelesTriangleWorkLayer_SizeChanged);
            this.DataSourceChanged += new EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(IsocelesTriangleWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(IsocelesTriangleWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(IsocelesTriangleWorkLayer_DataFormatChanged);
            this.PrecisionChanged += new EventHandler(IsocelesTriangleWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(IsocelesTriangleWorkLayer_PrecisionOfAngleChanged);
            this.FilletRadiusChanged += new EventHandler(IsocelesTriangleWorkLayer_FilletRadiusChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(IsocelesTriangleWorkLayer_AutoAdjectFontSizeChanged);
        }
        /// <summary>
        /// Raised by the data layer as it serializes; rebuilding it first means every property of
        /// this element is copied in before the data is written.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            this.BuildDataLayer();
        }
        /// <summary>
        /// Mirrors the fill-data-valid flag; the "FillDataValid" case copies it back.
        /// </summary>
        void IsocelesTriangleWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.FillDataValid = this.FillDataValid;
        }
        /// <summary>
        /// Moves the inner subscription from the old TargetDataSource to the new one before the
        /// base runs. As a result, a change inside the target object, and not only its replacement,
        /// also refreshes the data layer's data-source fields.
        /// </summary>
        protected override void OnDataSourceChanged(Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            // Unhooking the old object first stops a replaced TargetDataSource from still calling
            // UpdateDataLayerDataSource on this element.
            if (e.OldObject != null)
                e.OldObject.DataSourceChanged -= NewObject_DataSourceChanged;

            if (e.NewObject != null)
                e.NewObject.DataSourceChanged += NewObject_DataSourceChanged;

            // The base call runs last, after the subscriptions already point at the new object.
            base.OnDataSourceChanged(e);
        }
        /// <summary>
        /// Fires when the current TargetDataSource reports its own data source changed; it
        /// resynchronizes the six data-source fields.
        /// </summary>
        void NewObject_DataSourceChanged(object sender, Fennerel.ObjectReplaceEventArgs<Fennerel.Data.DataSource> e)
        {
            //更新数据层数据源。
            this.UpdateDataLayerDataSource();
        }
        /// <summary>
        /// Handler for this element's own DataSourceChanged event; it does the same resync as the
        /// inner-source handler.
        /// </summary>
        void IsocelesTriangleWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            //更新数据层数据源。
            this.UpdateDataLayerDataSource();
        }
        /// <summary>
        /// Detaches from the current TargetDataSource so that object no longer holds a delegate
        /// into this element after disposal.
        /// </summary>
        public override void Dispose()
        {
            //清除设置。
            if (this.TargetDataSource != null)
                this.TargetDataSource.DataSourceChanged -= NewObject_DataSourceChanged;

            base.Dispose();
        }
        /// <summary>
        /// Copies the six data-source fields from TargetDataSource into the data layer, or blanks
        /// all six to empty strings when there is no target. Both branches sit between
        /// HandUndoBegin and HandUndoEnd with the same SetDataSource label and Covered mode.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            // With no data layer there is nothing to update.
            if (this.DataLayer == null)
                return;

            if (this.TargetDataSource != null)
            {
                // The begin and end calls both use Covered mode and the SetDataSource label; the
                // six assignments between them are the only writes in the group.
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Covered));

                this.DataLayer.DataSourceName = this.TargetDataSource.Name;
                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;

                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Covered));
            }
            else
            {
                // The clearing branch uses the same undo bracket as the copying branch.
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Covered));

                // Fields are cleared to "" rather than null. The "DataSourceName" case of
                // NewObject_PropertyReplaced tests with string.IsNullOrEmpty, so it treats either
                // value as no source.
                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";

                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Covered));
            }
        }
        /// <summary>
        /// On resize the three points are read back from the graph and written inside one
        /// WorkLayer_SetSize undo bracket.
        /// </summary>
        void IsocelesTriangleWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            // This handler and the location handler cast Graph to Triangle, whereas the angle
            // handler casts to IsocelesTriangle; in each case a failed cast skips the copy and
            // opens no undo group.
            Fennerel.VectorGraphics.Triangle Triangle = this.Graph as Fennerel.VectorGraphics.Triangle;
            if (this.DataLayer != null && Triangle != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, Undo.UndoMode.Covered));

                this.DataLayer.DotTwo = new Fennerel.DataLayers.Point(Triangle.DotTwo.X, Triangle.DotTwo.Y);
                this.DataLayer.DotOne = new Fennerel.DataLayers.Point(Triangle.DotOne.X, Triangle.DotOne.Y);
                this.DataLayer.Vertex = new Fennerel.DataLayers.Point(Triangle.Vertex.X, Triangle.Vertex.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, Undo.UndoMode.Covered));
            }
        }
        /// <summary>
        /// Same three-point copy as the size handler, labelled WorkLayer_SetLocation; the
        /// LocationEventArgs value is not read, because the points come from the graph.
        /// </summary>
        void IsocelesTriangleWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            Fennerel.VectorGraphics.Triangle Triangle = this.Graph as Fennerel.VectorGraphics.Triangle;
            if (this.DataLayer != null && Triangle != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, Undo.UndoMode.Covered));

                this.DataLayer.DotTwo = new Fennerel.DataLayers.Point(Triangle.DotTwo.X, Triangle.DotTwo.Y);
                this.DataLayer.DotOne = new Fennerel.DataLayers.Point(Triangle.DotOne.X, Triangle.DotOne.Y);
                this.DataLayer.Vertex = new Fennerel.DataLayers.Point(Triangle.Vertex.X, Triangle.Vertex.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, Undo.UndoMode.Covered));
            }
        }
        /// <summary>
        /// Rotation changes the points, so the angle is not stored as such; the three resulting
        /// points are copied under the SetAngle undo label.
        /// </summary>
        void IsocelesTriangleWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            Fennerel.VectorGraphics.IsocelesTriangle IsoceTriAngle = this.Graph as Fennerel.VectorGraphics.IsocelesTriangle;
            if (this.DataLayer != null && IsoceTriAngle != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.IsocelesTriangleWorkLayer_SetAngle, Undo.UndoMode.Covered));

                this.DataLayer.DotTwo = new Fennerel.DataLayers.Point(IsoceTriAngle.DotTwo.X, IsoceTriAngle.DotTwo.Y);
                this.DataLayer.DotOne = new Fennerel.DataLayers.Point(IsoceTriAngle.DotOne.X, IsoceTriAngle.DotOne.Y);
                this.DataLayer.Vertex = new Fennerel.DataLayers.Point(IsoceTriAngle.Vertex.X, IsoceTriAngle.Vertex.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.IsocelesTriangleWorkLayer_SetAngle, Undo.UndoMode.Covered));
            }
        }
        /// <summary>
        /// The visual OriginSize is a length type, and only its Width and Height are carried into
        /// the data layer's Size.
        /// </summary>
        void IsocelesTriangleWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            // The "OriginSize" case rebuilds a LengthSize from these two numbers.
            if (this.DataLayer != null)
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
        }
        /// <summary>
        /// Mirrors the background flag into the data layer.
        /// </summary>
        void IsocelesTriangleWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.IsBackground = this.IsBackground;
        }
        /// <summary>
        /// Mirrors selection state, so the selection is also part of what BuildDataLayer and
        /// ConstructWorkLayer carry.
        /// </summary>
        void IsocelesTriangleWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.IsSelected = this.IsSelected;
        }
        /// <summary>
        /// Pushes the displayed text; the handler name is kept as subscribed in both constructors.
        /// </summary>
        void WordIsocelesTriangle_TextChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
                this.DataLayer.Text = this.Text;
        }
        #endregion

        #region IWorkLayer 成员。
        /// <summary>
        /// 对应的数据层实例。
        /// </summary>
        private IsocelesTriangleDataLayer _DataLayer;
        /// <summary>
        /// 对应的数据层实例。
        /// </summary>
        [Browsable(false)]
        public IsocelesTriangleDataLayer DataLayer
        {
            // Returns the attached data layer; it can be null before construction completes or
            // after a non-matching layer is assigned through IWorkLayer.DataLayer.
            get
            {
                return _DataLayer;
            }
            set
            {
                // Assigning the instance already held does nothing: no event is raised and no
                // subscription moves.
                if (value != _DataLayer)
                {
                    // The replace arguments are built before the field changes, so they still hold
                    // the outgoing layer as OldObject.
                    ObjectReplaceEventArgs<IsocelesTriangleDataLayer> replaceInfo = new ObjectReplaceEventArgs<IsocelesTriangleDataLayer>(_DataLayer, value);

                    // The DataSerializing hook moves with the layer, so only the current layer
                    // triggers BuildDataLayer.
                    if (_DataLayer != null)
                        _DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);

                    _DataLayer = value;

                    // A null value just unhooks the old layer; DataLayerReplaced is still raised
                    // with a null NewObject.
                    if (_DataLayer != null)
                        _DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);

                    // Notification happens after the field is updated, so listeners reading
                    // DataLayer see the new instance.
                    this.OnDataLayerReplaced(replaceInfo);
                }
            }
        }
        /// <summary>
        /// 对应的数据层实例已经替换。
        /// </summary>
        /// <param name="e">引发对应的数据层实例已经替换事件的参数。</param>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<IsocelesTriangleDataLayer> e)
        {
            // The typed arguments are re-wrapped as ObjectReplaceEventArgs<IDataLayer> for the
            // interface-level event. Listeners run before the PropertyReplaced subscription moves
            // to the new layer.
            if (this.DataLayerReplaced != null)
                this.DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));

            // Moving the PropertyReplaced subscription means only the current layer's property
            // changes flow back into this element.
            if (e.OldObject != null)
                e.OldObject.PropertyReplaced -= NewObject_PropertyReplaced;

            if (e.NewObject != null)
                e.NewObject.PropertyReplaced += NewObject_PropertyReplaced;
        }
        /// <summary>
        /// 替换属性
        /// </summary>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // Routes a data-layer property change back onto the matching visual property by its
            // name. Names with no case, including an unknown name, fall to the empty default and
            // change nothing.
            if (this._DataLayer == null)
                return;

            // Case labels must match the data layer's property names exactly, since the switch
            // compares strings.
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
                // The six data-source cases update the existing TargetDataSource in place and
                // repaint this element's region. With no target they do nothing, except for
                // DataSourceName, which can also create or drop the target.
                case "TableName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        base.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        base.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        base.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                // Three outcomes follow, depending on the target and the incoming name.
                case "DataSourceName":
                    // Clearing the name in the data layer while the target still has one drops the
                    // target. For example, a data layer name of "" against a target named "Orders"
                    // sets TargetDataSource to null, and the later check then returns because the
                    // name is empty.
                    if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                        this.TargetDataSource = null;
                    // With a target still present, only its name is updated, then the region is
                    // repainted and the method returns.
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName; 
                        base.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        return;
                    }
                    // With no target and an empty name there is nothing to bind, so no target is
                    // created.
                    if (string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        return;
                    // With no target but a non-empty name, a new target is built from all six
                    // data-layer fields, so the other five are taken from the data layer at this
                    // moment.
                    TargetDataSource NewDataSource = new TargetDataSource();
                    NewDataSource.BindingName = this.DataLayer.BindingName;
                    NewDataSource.TableName = this.DataLayer.TableName;
                    NewDataSource.ConnectionString = this.DataLayer.ConnectionString;
                    NewDataSource.TypeName = this.DataLayer.DataSourceType;
                    NewDataSource.SQLCode = this.DataLayer.SQLCode;
                    NewDataSource.Name = this.DataLayer.DataSourceName;
                    // Assigning TargetDataSource goes through OnDataSourceChanged, which hooks the
                    // new object's DataSourceChanged.
                    this.TargetDataSource = NewDataSource;
                    break;
                case "BindingName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        base.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        base.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "FillDataValid":
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    break;
                case "DataFormat":
                    this.DataFormat = this.DataLayer.DataFormat;
                    break;
                // The color cases rebuild a System.Drawing.Color from the stored ARGB components
                // in A, R, G, B order.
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
                    // The stored size is converted to float and the style int is cast back to
                    // FontStyle flags.
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                    break;
                case "Text":
                    this.Text = this.DataLayer.Text;
                    break;
                // Each point case writes into the vector graph only when Graph is the
                // IsocelesTriangle type, then repaints the element's region.
                case "Vertex":
                    {
                        Fennerel.VectorGraphics.IsocelesTriangle Triangle = this.Graph as Fennerel.VectorGraphics.IsocelesTriangle;
                        if (Triangle != null)
                        {
                            Triangle.Vertex = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.Vertex.X, this.DataLayer.Vertex.Y);
                            // Besides Vertex, DotTwo is also reapplied from the data layer, after
                            // the vertex; the DotOne case does the same after DotOne.
                            Triangle.DotTwo = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotTwo.X, this.DataLayer.DotTwo.Y);

                            base.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                // Sets DotOne from the data layer and then reapplies DotTwo, in that order.
                case "DotOne":
                    {
                        Fennerel.VectorGraphics.IsocelesTriangle Triangle = this.Graph as Fennerel.VectorGraphics.IsocelesTriangle;
                        if (Triangle != null)
                        {
                            Triangle.DotOne = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotOne.X, this.DataLayer.DotOne.Y);
                            Triangle.DotTwo = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotTwo.X, this.DataLayer.DotTwo.Y);

                            base.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                // The DotTwo case writes only DotTwo.
                case "DotTwo":
                    {
                        Fennerel.VectorGraphics.IsocelesTriangle Triangle = this.Graph as Fennerel.VectorGraphics.IsocelesTriangle;
                        if (Triangle != null)
                        {
                            Triangle.DotTwo = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotTwo.X, this.DataLayer.DotTwo.Y);

                            base.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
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
                // Rebuilds an AlignmentFormat from the stored Alignment; the ints are cast back to
                // the two alignment enums and the double blanks are narrowed to float.
                case "TextAlignment":
                    {
                        AlignmentFormat textFormat = new AlignmentFormat();
                        textFormat.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                        textFormat.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                        textFormat.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                        textFormat.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                        this.TextFormat = textFormat;
                    }
                    break;
                // Only the width and height numbers travel, so the LengthSize is rebuilt from
                // them.
                case "OriginSize":
                    this.OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    break;
                // Casts the stored int back to LineType; the inverse is the (int) cast in the
                // LineType handler and BuildDataLayer.
                case "LineType":
                    this.LineType = (Fennerel.Forms.Drawing.LineType)this.DataLayer.LineType;
                    break;
                // The stored width is cast to float for the visual property.
                case "LineWidth":
                    this.LineWidth = (float)this.DataLayer.LineWidth;
                    break;
                default: break;
            }
        }
        /// <summary>
        /// 构造默认实例的数据层。
        /// </summary>
        /// <returns>默认实例的数据层。</returns>
        public IsocelesTriangleDataLayer NewDataLayer()
        {
            // Returns a fresh default data layer; BuildDataLayer calls it only when no layer is
            // attached.
            return new IsocelesTriangleDataLayer();
        }
        /// <summary>
        /// 从工作图层对象的各个属性数据构造对应的数据层。
        /// </summary>
        public void BuildDataLayer()
        {
            // Creates and attaches a layer on first use. Assigning through the property hooks
            // DataSerializing and PropertyReplaced and raises DataLayerReplaced.
            if (this.DataLayer == null)
                this.DataLayer = this.NewDataLayer();

            // Guards against the creation step leaving DataLayer null, in which case nothing is
            // copied.
            if (this.DataLayer == null)
                return;

            // From here, every property the per-property handlers send is written again, so this
            // method is a full push of this element's state into the data layer.
            this.DataLayer.FillDataValid = this.FillDataValid;
            this.DataLayer.DataFormat = this.DataFormat;
            // The data-source fields follow the same rule as UpdateDataLayerDataSource, either
            // copied from the target or blanked to "", but here without an undo bracket.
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
            // Line type and colors use the same int and ARGB conversions as the individual
            // handlers.
            this.DataLayer.LineWidth = this.LineWidth;
            this.DataLayer.LineType = (int)this.LineType;
            this.DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
            this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
            this.DataLayer.Text = this.Text;
            this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            // Font style flags are stored as an Int32, matching the cast in
            // WorkIsocelesTriangle_FontChanged.
            this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (Int32)this.Font.Style);
            this.DataLayer.IsSelected = this.IsSelected;
            // Geometry is copied only when Graph is the vector IsocelesTriangle; otherwise the
            // data layer keeps whatever points it already holds.
            Fennerel.VectorGraphics.IsocelesTriangle IsoceTriAngle = this.Graph as Fennerel.VectorGraphics.IsocelesTriangle;
            if (IsoceTriAngle != null)
            {
                this.DataLayer.DotTwo = new Fennerel.DataLayers.Point(IsoceTriAngle.DotTwo.X, IsoceTriAngle.DotTwo.Y);
                this.DataLayer.DotOne = new Fennerel.DataLayers.Point(IsoceTriAngle.DotOne.X, IsoceTriAngle.DotOne.Y);
                this.DataLayer.Vertex = new Fennerel.DataLayers.Point(IsoceTriAngle.Vertex.X, IsoceTriAngle.Vertex.Y);
            }
            // OriginSize and TextAlignment are rebuilt from the same parts their change handlers
            // use; the blanks are widened to double here.
            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            this.DataLayer.TextAlignment = new Fennerel.DataLayers.Alignment((Int32)this.TextFormat.Horizontal, (double)this.TextFormat.HorizontalBlank, (Int32)this.TextFormat.Vertical, (double)this.TextFormat.VerticalBlank);
            this.DataLayer.IsLocked = this.IsLocked;
            this.DataLayer.IsBackground = this.IsBackground;
            this.DataLayer.FilletRadius = this.FilletRadius;
            this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
        }
        /// <summary>
        /// 从构造初始化工作图层。
        /// </summary>
        public void ConstructWorkLayer()
        {
            // Pulls every value from the data layer onto this element, the reverse of
            // BuildDataLayer, with IsConstructing true while the copy runs. An exception is shown
            // with MessageBox and not rethrown.
            try
            {
                // Set before any property is assigned, so any code reading IsConstructing during
                // this copy sees true.
                this.IsConstructing = true;

                if (this.DataLayer != null)
                {
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    this.DataFormat = this.DataLayer.DataFormat;
                    // Three specific stored DataSourceName values are replaced with fixed names
                    // before the name is read below, so the target is created or updated with the
                    // replacement.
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
                    // With an existing target, all six fields are overwritten from the data layer;
                    // otherwise a target is created only when the stored name is non-empty, as in
                    // the "DataSourceName" case.
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            TargetDataSource NewDataSource = new TargetDataSource();
                            NewDataSource.BindingName = this.DataLayer.BindingName;
                            NewDataSource.TableName = this.DataLayer.TableName;
                            NewDataSource.ConnectionString = this.DataLayer.ConnectionString;
                            NewDataSource.TypeName = this.DataLayer.DataSourceType;
                            NewDataSource.SQLCode = this.DataLayer.SQLCode;
                            NewDataSource.Name = this.DataLayer.DataSourceName;

                            this.TargetDataSource = NewDataSource;
                        }
                    }
                    // Visual properties are set after the data source, and each uses the same
                    // conversion as its NewObject_PropertyReplaced case.
                    this.Text = this.DataLayer.Text;
                    this.FillColor = System.Drawing.Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    this.StrokeColor = System.Drawing.Color.FromArgb(this.DataLayer.StrokeColor.A, this.DataLayer.StrokeColor.R, this.DataLayer.StrokeColor.G, this.DataLayer.StrokeColor.B);
                    this.LineWidth = (float)this.DataLayer.LineWidth;
                    this.LineType = (Fennerel.Forms.Drawing.LineType)this.DataLayer.LineType;
                    // The font is rebuilt from family name, float size and the style int cast to
                    // FontStyle.
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (System.Drawing.FontStyle)this.DataLayer.Font.Style);
                    this.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    this.IsSelected = this.DataLayer.IsSelected;
                    // Points are written Vertex, DotOne, DotTwo, only when Graph is the vector
                    // IsocelesTriangle type.
                    Fennerel.VectorGraphics.IsocelesTriangle IsoceTriAngle = this.Graph as Fennerel.VectorGraphics.IsocelesTriangle;
                    if (IsoceTriAngle != null)
                    {
                        IsoceTriAngle.Vertex = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.Vertex.X, this.DataLayer.Vertex.Y);
                        IsoceTriAngle.DotOne = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotOne.X, this.DataLayer.DotOne.Y);
                        IsoceTriAngle.DotTwo = new Fennerel.VectorGraphics.Dot2D(this.DataLayer.DotTwo.X, this.DataLayer.DotTwo.Y);
                    }
                    // The lock flag is restored after the geometry has been set.
                    this.IsLocked = this.DataLayer.IsLocked;
                    // The alignment is rebuilt the same way as in the "TextAlignment" case.
                    AlignmentFormat textFormat = new AlignmentFormat();
                    textFormat.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                    textFormat.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                    textFormat.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                    textFormat.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                    this.TextFormat = textFormat;
                    this.OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    this.IsBackground = this.DataLayer.IsBackground;
                    // The two precision values are restored here, and their own Changed handlers
                    // mirror them back.
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    this.Precision = this.DataLayer.Precision;
                    this.FilletRadius = this.DataLayer.FilletRadius;
                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;

                }

                // Reached only when no exception occurred; the catch path does not assign
                // IsConstructing.
                this.IsConstructing = false;
            }
            catch (System.Exception e)
            {
                // The message is displayed and the method returns normally, so the caller cannot
                // tell from the call whether the copy finished.
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }
        #endregion

        #region IWorkLayer 成员。
        /// <summary>
        /// 获取或设置对应的数据层实例。
        /// </summary>
        DataLayers.IDataLayer IWorkLayer.DataLayer
        {
            // Interface view of the typed DataLayer property, returning the same instance.
            get
            {
                return this.DataLayer;
            }
            set
            {
                // The as-cast turns a layer of any other type into null, and the typed setter then
                // detaches the current layer and raises DataLayerReplaced with a null new object.
                this.DataLayer = value as IsocelesTriangleDataLayer;
            }
        }
        /// <summary>
        /// 对应的数据层实例已经替换事件。
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;
        /// <summary>
        /// 构造默认实例的数据层。
        /// </summary>
        /// <returns>默认实例的数据层。</returns>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            // Forwards to the typed NewDataLayer, so both views create the same
            // IsocelesTriangleDataLayer.
            return this.NewDataLayer();
        }
        #endregion

        /// <summary>
        /// 指定工作图层是否正在创建中。
        /// </summary>
        private bool _IsConstructing;
        /// <summary>
        /// 指定工作图层是否正在创建中。
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            // Read publicly; only ConstructWorkLayer, through the private setter, changes it.
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }
    }
}
