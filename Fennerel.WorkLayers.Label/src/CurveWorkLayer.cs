/*
 * Keeps a curve element on the canvas and its CurveDataLayer in step in both directions. The
 * constructors first call BuildDataLayer, which creates a data layer and copies the visual's
 * properties and points into it, then subscribe handlers that push each later visual change into
 * DataLayer whenever one is set. The DataLayer setter moves the DataSerializing subscription and
 * calls OnDataLayerReplaced, which wires the data layer's PropertyReplaced and point-list events
 * back to this visual. Operations such as Move, Zoom or Rotate are grouped for undo:
 * OnOperateStart opens a HandUndoBegin group named after the command, OnOperateEnd closes it, and
 * NotifyOperateOver writes the final vertices and angle into the data layer.
 */
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual;
using Fennerel.VectorGraphics;
using System;
using System.Drawing;
using Fennerel.Visual.Elements;
using System.ComponentModel;
using Fennerel.WorkLayers.Label.Properties;
using Fennerel.Forms;

namespace Fennerel.WorkLayers.Label
{
    public partial class CurveWorkLayer: Fennerel.Visual.Elements.Curve,IWorkLayer<CurveDataLayer>
    {
        #region Public Class Properties

        /// <summary>
        /// Backing store for DataLayer; while it is null no visual change is mirrored, because
        /// every forwarding handler checks DataLayer before writing.
        /// </summary>
        CurveDataLayer _DataLayer;
        /// <summary>
        /// 数据层对象
        /// </summary>
        [Browsable(false)]
        public CurveDataLayer DataLayer
        {
            get { return _DataLayer; }
            set {
                // Assigning the current value does nothing, so handlers are not subscribed a
                // second time and DataLayerReplaced is not raised for a non-change.
                if (value != _DataLayer)
                {
                    // The event args capture the old layer before the field is overwritten, so
                    // OnDataLayerReplaced can unhook the old layer's property and point events and
                    // hook the new layer's.
                    var e = new ObjectReplaceEventArgs<CurveDataLayer>(_DataLayer, value);
                    // DataSerializing on the attached layer runs BuildDataLayer, which refreshes
                    // the current layer from this visual just before it is serialized; unhooking
                    // the old layer stops its serialization from rebuilding this element's current
                    // layer.
                    if (_DataLayer != null) _DataLayer.DataSerializing -= DataLayer_DataSerializing;
                    _DataLayer = value;
                    if (_DataLayer != null) _DataLayer.DataSerializing += DataLayer_DataSerializing;
                    OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// Set to true by ConstructWorkLayer while it copies a data layer into this visual and
        /// cleared after the copy; outside code can read it but only this class can set it.
        /// </summary>
        bool _IsConstructing;
        /// <summary>
        /// 正在构造中
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }

        /// <summary>
        /// 当数据层对象被替换后发生。
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        #endregion

        #region Constructor

        /// <summary>
        /// 创建曲线工作层对象的实例。
        /// </summary>
        /// <param name="location">曲线所在位置。</param>
        /// <param name="bCreate">指示是否用来创建图形。</param>
        public CurveWorkLayer(PointF location, bool bCreate): base(location, true)
        {
            // Runs before the visual-side handlers below are attached, so copying this element's
            // state into the newly created data layer does not fire them; with DataLayer still
            // null, BuildDataLayer creates one through NewDataLayer and the setter hooks its
            // events.
            BuildDataLayer();
            this.TextChanged += WordCurve_TextChanged;
            this.FontChanged += WorkCurve_FontChanged;
            this.FontColorChanged += WorkCurve_FontColorChanged;
            this.IsSelectedChanged += CurveWorkLayer_IsSelectedChanged;
            this.IsBackgroundChanged += CurveWorkLayer_IsBackgroundChanged;
            this.IsLockedChanged += CurveWorkLayer_IsLockedChanged;
            this.TextFormatChanged += CurveWorkLayer_TextFormatChanged;
            this.OriginSizeChanged += CurveWorkLayer_OriginSizeChanged;
            this.AngleChanged += CurveWorkLayer_AngleChanged;
            // These keep DataLayer.Points index-aligned with the visual's points: Added, Inserted
            // and Removed repeat the same change on the data layer, and Adding opens the undo
            // group that Points_Added closes once the point has been copied.
            this.Points.Added += Points_Added;
            this.Points.Inserted += Points_Inserted;
            this.Points.Removed += Points_Removed;
            this.Points.Adding += Points_Adding;
            this.Points.IndexedReplaced += Points_IndexedReplaced;
            this.StrokeColorChanged += CurveWorkLayer_StrokeColorChanged;
            this.LineWidthChanged += CurveWorkLayer_LineWidthChanged;
            this.LineTypeChanged += CurveWorkLayer_LineTypeChanged;
            this.LocationChanged += CurveWorkLayer_LocationChanged;
            this.SizeChanged += CurveWorkLayer_SizeChanged;
            this.DataSourceChanged += CurveWorkLayer_DataSourceChanged;
            this.FillDataValidChanged += CurveWorkLayer_FillDataValidChanged;
            this.DataFormatChanged += CurveWorkLayer_DataFormatChanged;
            

            this.PrecisionChanged += CurveWorkLayer_PrecisionChanged;

            this.PrecisionOfAngleChanged += CurveWorkLayer_PrecisionOfAngleChanged;

            this.IsClosedChanged += CurveWorkLayer_IsClosedChanged;

            this.FillColorChanged += CurveWorkLayer_FillColorChanged;
            this.FillModeChanged += CurveWorkLayer_FillModeChanged;

            this.AutoAdjectFontSizeChanged += CurveWorkLayer_AutoAdjectFontSizeChanged;

            this.AutoAdjectFontSizeChanged += CurveWorkLayer_AutoAdjectFontSizeChanged;
        }

        /// <summary>
        /// 创建曲线工作层对象的实例。
        /// </summary>
        public CurveWorkLayer()
        {
            // Same setup as the other constructor: the data layer is built first, then the
            // visual's change events are routed to the forwarding handlers.
            BuildDataLayer();
            this.TextChanged += WordCurve_TextChanged;
            this.FontChanged += WorkCurve_FontChanged;
            this.FontColorChanged += WorkCurve_FontColorChanged;
            this.IsSelectedChanged += CurveWorkLayer_IsSelectedChanged;
            this.IsBackgroundChanged += CurveWorkLayer_IsBackgroundChanged;
            this.IsLockedChanged += CurveWorkLayer_IsLockedChanged;
            this.TextFormatChanged += CurveWorkLayer_TextFormatChanged;
            this.OriginSizeChanged += CurveWorkLayer_OriginSizeChanged;
            this.AngleChanged += CurveWorkLayer_AngleChanged;
            this.Points.Added += Points_Added;
            this.Points.Inserted += Points_Inserted;
            this.Points.Removed += Points_Removed;
            this.Points.Adding += Points_Adding;
            this.StrokeColorChanged += CurveWorkLayer_StrokeColorChanged;
            this.LineWidthChanged += CurveWorkLayer_LineWidthChanged;
            this.LineTypeChanged += CurveWorkLayer_LineTypeChanged;
            this.LocationChanged += CurveWorkLayer_LocationChanged;
            this.SizeChanged += CurveWorkLayer_SizeChanged;
            this.DataSourceChanged += CurveWorkLayer_DataSourceChanged;
            this.FillDataValidChanged += CurveWorkLayer_FillDataValidChanged;
            this.DataFormatChanged += CurveWorkLayer_DataFormatChanged;
            this.PrecisionChanged += CurveWorkLayer_PrecisionChanged;
            this.PrecisionOfAngleChanged += CurveWorkLayer_PrecisionOfAngleChanged;
            this.IsClosedChanged += CurveWorkLayer_IsClosedChanged;
            this.FillModeChanged += CurveWorkLayer_FillModeChanged;
            this.AutoAdjectFontSizeChanged += CurveWorkLayer_AutoAdjectFontSizeChanged;
        }

        void CurveWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.AutoAdjectFontSize=this.AutoAdjectFontSize;
        }

        void Points_IndexedReplaced(object sender, IndexeEventArgs<Dot2D> e)
        {
        }

        /// <summary>
        /// Fill mode is stored as the enum's name; NewObject_PropertyReplaced and
        /// ConstructWorkLayer turn it back with Enum.Parse, so the stored text has to remain a
        /// valid FillMode name.
        /// </summary>
        void CurveWorkLayer_FillModeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.FillMode = this.FillMode.ToString();
        }

        void CurveWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            // The data layer has its own Color type, so the colour is split into A, R, G and B;
            // the reverse path rebuilds it with Color.FromArgb from the same four components.
            if (DataLayer != null) DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
        }

        void CurveWorkLayer_IsClosedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.IsClosed = this.IsClosed;
        }
        void CurveWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
        }

        void CurveWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.Precision = this.Precision;
        }

        void CurveWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.DataFormat = this.DataFormat;
        }

        void CurveWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.FillDataValid = this.FillDataValid;
        }

        /// <summary>
        /// Moves the DataSourceChanged subscription from the old target data source to the new one
        /// before calling the base, so later changes inside whichever source is current reach
        /// UpdateDataLayerDataSource.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            if (e.OldObject != null) e.OldObject.DataSourceChanged -= NewObject_DataSourceChanged;
            if (e.NewObject != null) e.NewObject.DataSourceChanged += NewObject_DataSourceChanged;
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Raised by the current TargetDataSource when its inner data source is replaced; the data
        /// layer's copy of the source fields is refreshed from it.
        /// </summary>
        void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<Fennerel.Data.DataSource> e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Handles this element's own DataSourceChanged event; both this and the inner-source path
        /// end in UpdateDataLayerDataSource.
        /// </summary>
        void CurveWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Removes the subscription made in OnDataSourceChanged so the target data source stops
        /// calling into this element after disposal.
        /// </summary>
        public override void Dispose()
        {
            if(TargetDataSource!=null)TargetDataSource.DataSourceChanged-=NewObject_DataSourceChanged;
 	        base.Dispose();
        }

        /// <summary>
        /// Copies the six data-source fields into DataLayer inside one HandUndoBegin/HandUndoEnd
        /// pair, so a single undo step restores all of them. With no TargetDataSource each field
        /// becomes an empty string, as in BuildDataLayer; NewObject_PropertyReplaced treats an
        /// empty DataSourceName as having no source.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (DataLayer == null) return;
            if (this.TargetDataSource != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo( Resources.DataElement_SetDataSource, Undo.UndoMode.DataUpdate));
                DataLayer.DataSourceName = this.TargetDataSource.Name;
                DataLayer.BindingName = this.TargetDataSource.BindingName;
                DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                DataLayer.TableName = this.TargetDataSource.TableName;
                DataLayer.SQLCode = this.TargetDataSource.SQLCode;

                DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, Undo.UndoMode.DataUpdate));
            }
            else
            {
                DataLayer.HandUndoBegin(new OperateInfo( Resources.DataElement_SetDataSource, Undo.UndoMode.DataUpdate));
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
                DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, Undo.UndoMode.DataUpdate));
            }
        }

        void CurveWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.LineType = (int)this.LineType;
        }

        void CurveWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.LineWidth = this.LineWidth;
        }

        void CurveWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
        }

        void CurveWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // Alignment enums are stored as ints and the blanks as numbers;
                // NewObject_PropertyReplaced and ConstructWorkLayer cast them back into an
                // AlignmentFormat.
                Alignment alignment = new Alignment((int)TextFormat.Horizontal, TextFormat.HorizontalBlank, (int)TextFormat.Vertical, TextFormat.VerticalBlank);
                DataLayer.TextAlignment = alignment;
            }
        }

        void CurveWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.IsLocked = this.IsLocked;
        }

        void WorkCurve_FontColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
        }

        /// <summary>
        /// Closes the undo group that OnOperateStart opened for the same command name. The base
        /// runs first, so any data-layer writes it causes are recorded before the group ends.
        /// Commands not listed here open no group in OnOperateStart either, which keeps begin and
        /// end calls paired.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Move, Undo.UndoMode.None));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Zoom, Undo.UndoMode.None));
                        break;
                    case "Control":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Control, Undo.UndoMode.None));
                        break;
                    case "Shear":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Shear, Undo.UndoMode.None));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Rotate, Undo.UndoMode.None));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Mirror, Undo.UndoMode.None));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, Undo.UndoMode.None));
                        break;
                }
            }
        }

        /// <summary>
        /// After an operation finishes, copies every vertex of the underlying Curve graph into
        /// DataLayer.Points by index and stores the direction angle, all inside one undo group. The
        /// loop is bounded by DataLayer.Points.Count but reads graph.VertexDots at the same index,
        /// so both lists must have equal length, which the point-sync handlers maintain.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            Fennerel.VectorGraphics.Curve graph = this.Graph as Fennerel.VectorGraphics.Curve;
            if (DataLayer != null && graph != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Resources.CurveDataLayer_SetPoint, Undo.UndoMode.DataUpdate));
                for (int i = 0; i <= DataLayer.Points.Count - 1; i++)
                {
                    DataLayer.Points[i] = new Fennerel.DataLayers.Point(graph.VertexDots[i].X, graph.VertexDots[i].Y);
                }
                // The graph keeps its angle in radians and the data layer in degrees, e.g. π/2
                // becomes π/2 / π * 180 = 90; the Angle case of NewObject_PropertyReplaced
                // converts back by dividing by 180 and multiplying by π.
                DataLayer.Angle = graph.Direction.Angle / System.Math.PI * 180;
                DataLayer.HandUndoEnd(new OperateInfo(Resources.CurveDataLayer_SetPoint, Undo.UndoMode.DataUpdate));
                
            }
        }

        /// <summary>
        /// Opens an undo group named after the command before the base starts the operation, so
        /// every data-layer change made while it runs is recorded together until OnOperateEnd
        /// closes the group; a command not in the list opens nothing.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Move, Undo.UndoMode.None));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Zoom, Undo.UndoMode.None));
                        break;
                    case "Control":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Control, Undo.UndoMode.None));
                        break;
                    case "Shear":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Shear, Undo.UndoMode.None));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Rotate, Undo.UndoMode.None));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Mirror, Undo.UndoMode.None));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, Undo.UndoMode.None));
                        break;
                }
            }
            base.OnOperateStart(e);
        }

        /// <summary>
        /// Font is stored as family name, size and style as an int; the reverse path builds a
        /// System.Drawing.Font from those same three values.
        /// </summary>
        void WorkCurve_FontChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
        }
        #endregion
    }

    }
