/*
 * Keeps an on-screen polyline element and a PolylineDataLayer in step in both directions. Changes
 * made on the canvas reach the data layer through the many *Changed and point-list handlers wired
 * in the constructors. Changes made on the data layer come back through PropertyReplaced and the
 * data layer's own point-list events, both attached in OnDataLayerReplaced. BuildDataLayer writes
 * the whole visual state into the data layer, and it runs again before every serialization.
 * ConstructWorkLayer does the reverse and rebuilds the visual from a loaded data layer.
 * HandUndoBegin/HandUndoEnd pairs bracket edits so that each user operation is recorded as one
 * unit on the data layer.
 */
using System;
using Fennerel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.VectorGraphics;
using Fennerel.Visual;
using Fennerel.Undo;
using Fennerel.Data;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 不规则线段交互层
    /// </summary>
    public class PolylineWorkLayer : Fennerel.Visual.Elements.Polyline, IWorkLayer<PolylineDataLayer>
    {
        /// <summary>
        /// Backing field for DataLayer. Assign through the property rather than directly, so that
        /// event subscriptions move with the value.
        /// </summary>
        PolylineDataLayer _DataLayer;

        /// <summary>
        /// Replacing the data layer moves the DataSerializing subscription from the old layer to
        /// the new one, then calls OnDataLayerReplaced to move the property and point
        /// subscriptions. Assigning the same instance again does nothing. Assigning null only
        /// detaches the old layer.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public PolylineDataLayer DataLayer
        {
            get { return _DataLayer; }
            set
            {
                if (value != _DataLayer)
                {
                    // The event args are built before the field changes, so OldObject still holds
                    // the outgoing layer.
                    ObjectReplaceEventArgs<PolylineDataLayer> e
                        = new ObjectReplaceEventArgs<PolylineDataLayer>(_DataLayer, value);

                    // Unsubscribe before switching, or the old layer would keep calling
                    // BuildDataLayer on this work layer when it is serialized.
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
                    }

                    _DataLayer = value;

                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);
                    }

                    // Raised only after the field holds the new layer, so handlers that read
                    // DataLayer already see the replacement.
                    OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// 数据层 因属性改变而被替代
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// 激发数据层被替代的事件
        /// </summary>
        void OnDataLayerReplaced(ObjectReplaceEventArgs<PolylineDataLayer> e)
        {
            // Listeners receive the pair retyped as IDataLayer. Subscriptions are moved only after
            // the event has been raised.
            if (DataLayerReplaced != null)
            {
                DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            }

            // Detaching the old layer's handlers stops a discarded data layer from still pushing
            // property and point changes into this visual.
            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= NewObject_PropertyReplaced;

                e.OldObject.Points.Added -= Points_Added;
                e.OldObject.Points.Inserted -= Points_Inserted;
                e.OldObject.Points.Removed -= Points_Removed;

                e.OldObject.Points.IndexedReplaced -= Points_IndexedReplaced;
            }

            // These handlers carry data-layer edits (property replacements and point-list changes)
            // back into the visual polyline.
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += NewObject_PropertyReplaced;
                e.NewObject.Points.Added += Points_Added;
                e.NewObject.Points.Inserted += Points_Inserted;
                e.NewObject.Points.Removed += Points_Removed;
                e.NewObject.Points.IndexedReplaced += Points_IndexedReplaced;
            }
        }

        /// <summary>
        /// Copies a point that was replaced on the data layer into the visual vertex at the same
        /// index, then repaints the element's region.
        /// </summary>
        void Points_IndexedReplaced(object sender, IndexeEventArgs<DataLayers.Point> e)
        {
            base.Points[e.Index] = new Dot2D(e.NewValue.X, e.NewValue.Y);
            OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()));
        }

        void Points_Removed(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Point> e)
        {
            // Removes a vertex only if the visual still has more points than the data layer. If
            // the removal started on the visual side, the counts already match and the echo is
            // skipped. Example: the visual drops to 3 points, RemoveAt brings the data layer to 3,
            // and 3 > 3 is false.
            if (base.Points.Count > DataLayer.Points.Count)
            {
                base.Points.RemoveChildAt(e.Index);
                OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()));
            }
        }

        void Points_Inserted(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Point> e)
        {
            // Inserts only while the visual has fewer points than the data layer. This stops an
            // insert that began on the visual side from being applied twice.
            if (base.Points.Count < DataLayer.Points.Count)
            {
                base.Points.InsertChild(e.Index, new Dot2D(e.Object.X, e.Object.Y));
            }
        }

        void Points_Added(object sender, AddObjectEventArgs<Fennerel.DataLayers.Point> e)
        {
            // Same count guard as for inserts. An add made first on the visual has already
            // equalised the counts, so nothing is appended again.
            if (base.Points.Count < DataLayer.Points.Count)
            {
                base.Points.AddChild(new Dot2D(e.Object.X, e.Object.Y));
            }
        }

        /// <summary>
        /// Pushes one named data-layer property into the matching visual property. Property names
        /// that no case lists are ignored.
        /// </summary>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // PropertyReplaced can still arrive while the work layer has no data layer, and every
            // case below reads from it.
            if (_DataLayer == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "Text":
                    Text = DataLayer.Text;

                    break;

                case "FontColor":

                    // The data layer stores its colour as separate A, R, G and B components, which
                    // are rebuilt here into a System.Drawing.Color.
                    FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
                    break;

                case "Font":
                    // The size is converted to float and the integer style is cast to FontStyle.
                    // This mirrors the conversion BuildDataLayer does in the other direction.
                    Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
                    break;

                case "IsSelected":
                    IsSelected = DataLayer.IsSelected;
                    break;

                case "IsBackground":
                    IsBackground = DataLayer.IsBackground;
                    break;

                case "IsLocked":
                    IsLocked = DataLayer.IsLocked;
                    break;

                case "TextAlignment":
                    AlignmentFormat af = new AlignmentFormat();
                    af.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    af.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    af.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    af.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    TextFormat = af;

                    break;

                case "OriginSize":
                    OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    break;

                case "Angle":
                    // The angle is applied only when Graph is a Polyline. Otherwise the change is
                    // dropped silently.
                    Polyline polyline = Graph as Polyline;

                    if (polyline != null)
                    {
                        // Degrees in the data layer become radians on the visual. For example, 90
                        // / 180 * π = π/2.
                        polyline.Direction.Angle = DataLayer.Angle / 180 * System.Math.PI;
                    }
                    break;

                case "LineType":
                    LineType = (LineType)DataLayer.LineType;
                    break;

                case "LineWidth":
                    LineWidth = (float)DataLayer.LineWidth;
                    break;

                case "StrokeColor":
                    StrokeColor = System.Drawing.Color.FromArgb(DataLayer.StrokeColor.A, DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B);

                    break;

                case "FillColor":
                    FillColor = System.Drawing.Color.FromArgb(DataLayer.FillColor.A, DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B);
                    break;

                case "FillDataValid":
                    FillDataValid = DataLayer.FillDataValid;
                    break;

                case "DataFormat":
                    DataFormat = DataLayer.DataFormat;
                    break;

                case "DataSourceName":
                    // An empty name on the data layer while the current target still has a name
                    // drops the target. For example, data-layer name "" and target name "A" leaves
                    // TargetDataSource null, and the empty-name check below then stops without
                    // creating a new one.
                    if (TargetDataSource != null && string.IsNullOrEmpty(DataLayer.DataSourceName) && !string.IsNullOrEmpty(TargetDataSource.Name))
                        TargetDataSource = null;
                    if (TargetDataSource == null)
                    {
                        // With no target and no name, there is nothing to bind, so no
                        // TargetDataSource is created.
                        if (string.IsNullOrEmpty(DataLayer.DataSourceName))
                        {
                            break;
                        }

                        // A new target is filled from every data-source field on the data layer,
                        // not only the name that changed.
                        TargetDataSource ds = new TargetDataSource();
                        ds.BindingName = DataLayer.BindingName;
                        ds.TableName = DataLayer.TableName;
                        ds.ConnectionString = DataLayer.ConnectionString;
                        ds.TypeName = DataLayer.DataSourceType;
                        ds.SQLCode = DataLayer.SQLCode;

                        ds.Name = DataLayer.DataSourceName;

                        TargetDataSource = ds;
                    }
                    else
                    {
                        // An existing target is renamed in place, then repainted so any bound data
                        // shown is refreshed.
                        TargetDataSource.Name = DataLayer.DataSourceName;
                        OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()));
                    }
                    break;

                case "BindingName":

                    // This case and the next four only update a target that already exists. With
                    // no target, the value stays on the data layer until a DataSourceName change
                    // builds the target from all fields.
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.BindingName = DataLayer.BindingName;
                        OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()));
                    }
                    break;

                case "TableName":
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.TableName = DataLayer.TableName;
                        OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()));
                    }
                    break;

                case "ConnectionString":
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()));
                    }
                    break;

                case "DataSourceType":
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.TypeName = DataLayer.DataSourceType;
                        OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()));
                    }
                    break;

                case "SQLCode":
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.SQLCode = DataLayer.SQLCode;
                        OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()));
                    }
                    break;

                case "Precision":
                    Precision = DataLayer.Precision;
                    break;

                case "PrecisionOfAngle":
                    PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    break;

                case "IsClosed":
                    IsClosed = DataLayer.IsClosed;
                    break;

                case "FillMode":
                    // The data layer stores FillMode as text. Enum.Parse throws if the string does
                    // not name a FillMode member.
                    FillMode = (FillMode)Enum.Parse(typeof(FillMode), DataLayer.FillMode);
                    break;

                case "FilletRadius":
                    FilletRadius = DataLayer.FilletRadius;
                    break;

                case "AutoAdjectFontSize":
                    AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                    break;
            }
        }

        /// <summary>
        /// Each call returns a fresh, unattached PolylineDataLayer. BuildDataLayer and the
        /// IWorkLayer interface both use it.
        /// </summary>
        public PolylineDataLayer NewDataLayer()
        {
            return new PolylineDataLayer();
        }

        /// <summary>
        /// Writes the visual's full current state into the data layer. It creates a data layer
        /// first if none is set, and that attaches all subscriptions through the setter.
        /// </summary>
        public void BuildDataLayer()
        {
            if (DataLayer == null)
            {
                DataLayer = NewDataLayer();
            }
            // This guard returns if the data layer is still null after NewDataLayer.
            if (DataLayer == null)
            {
                return;
            }

            DataLayer.FillDataValid = FillDataValid;
            DataLayer.DataFormat = DataFormat;
            // Without a target data source, all six data-source fields are cleared to empty
            // strings rather than left holding old values.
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
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
            }
            DataLayer.Text = Text;
            DataLayer.FontColor = new Fennerel.DataLayers.Color(FontColor.A, FontColor.R, FontColor.G, FontColor.B);
            DataLayer.Font = new Fennerel.DataLayers.Font(Font.Name, Font.Size, (int)Font.Style);
            DataLayer.IsSelected = IsSelected;
            // The data layer's point list is cleared and then refilled in the visual's order.
            // After this step it matches the visual exactly.
            DataLayer.Points.Clear();
            foreach (Dot2D p in Points)
            {
                DataLayer.Points.Add(new Fennerel.DataLayers.Point(p.X, p.Y));
            }

            DataLayer.OriginSize = new Fennerel.DataLayers.Size(OriginSize.Width, OriginSize.Height);
            // Alignment values are stored as integers plus blank margins. ConstructWorkLayer and
            // the TextAlignment case cast them back.
            DataLayer.TextAlignment = new Fennerel.DataLayers.Alignment((int)TextFormat.Horizontal, TextFormat.HorizontalBlank, (int)TextFormat.Vertical, TextFormat.VerticalBlank);
            DataLayer.IsLocked = IsLocked;
            DataLayer.LineWidth = LineWidth;
            DataLayer.LineType = (int)LineType;
            DataLayer.StrokeColor = new Fennerel.DataLayers.Color(StrokeColor.A, StrokeColor.R, StrokeColor.G, StrokeColor.B);
            DataLayer.IsBackground = IsBackground;
            DataLayer.IsClosed = IsClosed;
            DataLayer.FillColor = new Fennerel.DataLayers.Color(FillColor.A, FillColor.R, FillColor.G, FillColor.B);
            // FillMode is stored by enum name. This is the string that Enum.Parse reads back in
            // ConstructWorkLayer and in the FillMode case.
            DataLayer.FillMode = FillMode.ToString();
            DataLayer.FilletRadius = FilletRadius;
            DataLayer.AutoAdjectFontSize = AutoAdjectFontSize;

        }

        /// <summary>
        /// Rebuilds the visual from the current data layer, the reverse of BuildDataLayer. Any
        /// exception is caught and shown to the user in a message box instead of being rethrown.
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {
                // IsConstructing stays true while properties are copied in. It is reset only when
                // the try block finishes without throwing.
                IsConstructing = true;
                if (DataLayer != null)
                {
                    FillDataValid = DataLayer.FillDataValid;
                    DataFormat = DataLayer.DataFormat;

                    // A few specific stored data-source names are rewritten to replacement names
                    // before the target is built, so the target receives the replaced name.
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

                    // With no target yet, one is created only when the data layer carries a
                    // non-empty name. Otherwise the existing target is overwritten field by field.
                    if (TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
                        {
                            TargetDataSource ds = new TargetDataSource();
                            ds.BindingName = DataLayer.BindingName;
                            ds.TableName = DataLayer.TableName;
                            ds.ConnectionString = DataLayer.ConnectionString;
                            ds.TypeName = DataLayer.DataSourceType;
                            ds.SQLCode = DataLayer.SQLCode;

                            ds.Name = DataLayer.DataSourceName;

                            TargetDataSource = ds;
                        }
                    }
                    else
                    {
                        TargetDataSource.BindingName = DataLayer.BindingName;
                        TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        TargetDataSource.TypeName = DataLayer.DataSourceType;
                        TargetDataSource.TableName = DataLayer.TableName;
                        TargetDataSource.SQLCode = DataLayer.SQLCode;

                        TargetDataSource.Name = DataLayer.DataSourceName;
                    }
                    Text = DataLayer.Text;
                    FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
                    Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
                    IsSelected = DataLayer.IsSelected;
                    // The visual point list is cleared and refilled from the data layer, so its
                    // vertices match the stored ones in count and order.
                    Points.Clear();
                    foreach (Fennerel.DataLayers.Point p in DataLayer.Points)
                    {
                        Points.AddChild(new Dot2D(p.X, p.Y));
                    }

                    StrokeColor = System.Drawing.Color.FromArgb(DataLayer.StrokeColor.A, DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B);
                    LineWidth = (float)DataLayer.LineWidth;
                    LineType = (LineType)DataLayer.LineType;
                    IsLocked = DataLayer.IsLocked;
                    AlignmentFormat af = new AlignmentFormat();
                    af.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    af.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    af.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    af.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    TextFormat = af;
                    OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    IsBackground = DataLayer.IsBackground;
                    PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    Precision = DataLayer.Precision;
                    IsClosed = DataLayer.IsClosed;
                    FillColor = System.Drawing.Color.FromArgb(DataLayer.FillColor.A, DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B);
                    // A FillMode string that does not parse throws here. The catch below then
                    // shows the message, and IsConstructing is not reset.
                    FillMode = (FillMode)Enum.Parse(typeof(FillMode), DataLayer.FillMode);
                    FilletRadius = DataLayer.FilletRadius;
                    AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;

                }
                IsConstructing = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }


        #region IWorkLayer<PolylineDataLayer> 成员

        /// <summary>
        /// The non-generic interface member forwards to the typed property.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return DataLayer;
            }
            set
            {
                // The setter uses "as", so a data layer of any other type arrives as null and just
                // detaches the current one.
                DataLayer = value as PolylineDataLayer;
            }
        }

        IDataLayer IWorkLayer.NewDataLayer()
        {
            return NewDataLayer();
        }


        /// <summary>
        /// Backing field for IsConstructing. Only ConstructWorkLayer sets it, through the private
        /// setter.
        /// </summary>
        bool _IsConstructing;

        /// <summary>
        /// 工作层在创建过程中
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsConstructing
        {
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }

        #endregion

        /// <summary>
        /// BuildDataLayer runs before any change handler is attached. The data layer is therefore
        /// created and filled from the initial visual state before the sync handlers start.
        /// </summary>
        public PolylineWorkLayer(PointF location, bool bCreate)
            : base(location, true)
        {
            BuildDataLayer();
            TextChanged += new EventHandler(PolylineWorkLayer_TextChanged);
            FontChanged += new EventHandler(PolylineWorkLayer_FontChanged);
            FontColorChanged += new EventHandler(PolylineWorkLayer_FontColorChanged);
            IsSelectedChanged += new EventHandler(PolylineWorkLayer_IsSelectedChanged);
            IsBackgroundChanged += new EventHandler(PolylineWorkLayer_IsBackgroundChanged);
            IsLockedChanged += new EventHandler(PolylineWorkLayer_IsLockedChanged);
            TextFormatChanged += new EventHandler(PolylineWorkLayer_TextFormatChanged);
            OriginSizeChanged += new EventHandler(PolylineWorkLayer_OriginSizeChanged);
            AngleChanged += new EventHandler(PolylineWorkLayer_AngleChanged);
            // These point-list subscriptions carry visual vertex edits into the data layer. The
            // data layer's own point events, attached in OnDataLayerReplaced, carry edits back the
            // other way.
            Points.Added += new EventHandler<AddObjectEventArgs<Dot2D>>(Points_Added);
            Points.Inserted += new EventHandler<InsertObjectEventArgs<Dot2D>>(Points_Inserted);
            Points.Removed += new EventHandler<InsertObjectEventArgs<Dot2D>>(Points_Removed);
            // Adding fires before Added. Its HandUndoBegin is closed by the HandUndoEnd in
            // Points_Added.
            Points.Adding += new EventHandler<AddObjectEventArgs<Dot2D>>(Points_Adding);
            Points.IndexedReplaced += new EventHandler<IndexeEventArgs<Dot2D>>(Points_IndexedReplaced);
            StrokeColorChanged += new EventHandler(PolylineWorkLayer_StrokeColorChanged);
            LineWidthChanged += new EventHandler(PolylineWorkLayer_LineWidthChanged);
            LineTypeChanged += new EventHandler(PolylineWorkLayer_LineTypeChanged);
            LocationChanged += new EventHandler<LocationEventArgs>(PolylineWorkLayer_LocationChanged);
            SizeChanged += new EventHandler(PolylineWorkLayer_SizeChanged);
            DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(PolylineWorkLayer_DataSourceChanged);
            FillDataValidChanged += new EventHandler(PolylineWorkLayer_FillDataValidChanged);
            DataFormatChanged += new EventHandler(PolylineWorkLayer_DataFormatChanged);
            PrecisionChanged += new EventHandler(PolylineWorkLayer_PrecisionChanged);
            PrecisionOfAngleChanged += new EventHandler(PolylineWorkLayer_PrecisionOfAngleChanged);
            IsClosedChanged += new EventHandler(PolylineWorkLayer_IsClosedChanged);
            FillColorChanged += new EventHandler(PolylineWorkLayer_FillColorChanged);
            FillModeChanged += new EventHandler(PolylineWorkLayer_FillModeChanged);
            FilletRadiusChanged += new EventHandler(PolylineWorkLayer_FilletRadiusChanged);
            AutoAdjectFontSizeChanged += new EventHandler(PolylineWorkLayer_AutoAdjectFontSizeChanged);

        }

        void PolylineWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.AutoAdjectFontSize = AutoAdjectFontSize;
            }
        }

        void Points_IndexedReplaced(object sender, IndexeEventArgs<Dot2D> e)
        {

        }

        void PolylineWorkLayer_FillModeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillMode = FillMode.ToString();
            }
        }

        void PolylineWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillColor = new Fennerel.DataLayers.Color(FillColor.A, FillColor.R, FillColor.G, FillColor.B);
            }
        }

        void PolylineWorkLayer_IsClosedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsClosed = IsClosed;
            }
        }

        void PolylineWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PrecisionOfAngle = PrecisionOfAngle;
            }
        }

        void PolylineWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Precision = Precision;
            }
        }

        void PolylineWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.DataFormat = DataFormat;
            }
        }

        void PolylineWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillDataValid = FillDataValid;
            }
        }

        /// <summary>
        /// When the target data source is replaced, the subscription to its inner DataSourceChanged
        /// moves with it. Edits inside the current target therefore also reach the data layer
        /// through UpdateDataLayerDataSource.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
        {
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= NewObject_DataSourceChanged;
            }

            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += NewObject_DataSourceChanged;
            }
            // The base call comes after the subscriptions have moved, so handlers of the public
            // DataSourceChanged event run with the new target already wired.
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Fires when the data source inside the current target is swapped. The data layer is then
        /// refreshed from the target's fields.
        /// </summary>
        void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            UpdateDataLayerDataSource();
        }

        void PolylineWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }


        /// <summary>
        /// Unhooks from the current target before base disposal. Otherwise the target would keep a
        /// reference to this work layer through the handler.
        /// </summary>
        public override void Dispose()
        {
            if (TargetDataSource != null)
            {
                TargetDataSource.DataSourceChanged -= NewObject_DataSourceChanged;
            }

            base.Dispose();
        }

        /// <summary>
        /// Copies the target's six data-source fields into the data layer, or clears all six when
        /// there is no target. Does nothing without a data layer.
        /// </summary>
        void UpdateDataLayerDataSource()
        {
            if (DataLayer == null)
            {
                return;
            }

            if (TargetDataSource != null)
            {
                // The Begin and End calls carry the same DataElement_SetDataSource info, so the
                // six assignments are grouped as one undoable operation.
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Undoable));

                DataLayer.DataSourceName = TargetDataSource.Name;
                DataLayer.BindingName = TargetDataSource.BindingName;
                DataLayer.ConnectionString = TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = TargetDataSource.TypeName;
                DataLayer.TableName = TargetDataSource.TableName;
                DataLayer.SQLCode = TargetDataSource.SQLCode;

                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Undoable));
            }
            else
            {
                // Clearing is bracketed the same way, so removing a data source can also be undone
                // as a single step.
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Undoable));

                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";

                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Undoable));
            }
        }

        void PolylineWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.LineType = (int)LineType;
            }
        }

        void PolylineWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.LineWidth = LineWidth;
            }
        }

        void PolylineWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.StrokeColor = new Fennerel.DataLayers.Color(StrokeColor.A, StrokeColor.R, StrokeColor.G, StrokeColor.B);
            }

        }

        void PolylineWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                Alignment align =
                        new Fennerel.DataLayers.Alignment((int)TextFormat.Horizontal, TextFormat.HorizontalBlank,
                            (int)TextFormat.Vertical, TextFormat.VerticalBlank);

                DataLayer.TextAlignment = align;
            }
        }

        void PolylineWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsLocked = IsLocked;
            }
        }

        void PolylineWorkLayer_FontColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FontColor = new Fennerel.DataLayers.Color(FontColor.A, FontColor.R, FontColor.G, FontColor.B);
            }
        }

        /// <summary>
        /// Closes the undo bracket that OnOperateStart opened for the same command. Commands not
        /// listed here opened nothing, so they close nothing.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);
            if (DataLayer != null)
            {
                // These command strings and resource labels must match those in OnOperateStart, or
                // a Begin would be left without its End.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.UnUndoable));
                        break;
                    case "Control":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.UnUndoable));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.UnUndoable));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.UnUndoable));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.UnUndoable));
                        break;
                    case "Shear":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.UnUndoable));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.UnUndoable));
                        break;
                }
            }
        }

        /// <summary>
        /// After an interactive operation, copies every vertex position and the direction angle
        /// into the data layer as one undoable SetPoint step.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);

            Polyline polyline = Graph as Polyline;

            if (DataLayer != null && polyline != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.PolylineDataLayer_SetPoint, UndoMode.Undoable));
                // Indexes by the data layer's point count. It relies on VertexDots having at least
                // that many entries.
                for (int i = 0; i <= DataLayer.Points.Count - 1; i++)
                {
                    DataLayer.Points[i] = new Fennerel.DataLayers.Point(polyline.VertexDots[i].X, polyline.VertexDots[i].Y);
                }
                // Radians become degrees for storage. For example, π/2 / π * 180 = 90.
                DataLayer.Angle = polyline.Direction.Angle / System.Math.PI * 180;
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.PolylineDataLayer_SetPoint, UndoMode.Undoable));
            }
        }

        /// <summary>
        /// Opens an undo bracket on the data layer for recognised commands before the base starts
        /// the operation. OnOperateEnd closes the bracket after the base finishes.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.UnUndoable));
                        break;
                    case "Control":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.UnUndoable));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.UnUndoable));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.UnUndoable));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.UnUndoable));
                        break;
                    case "Shear":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.UnUndoable));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.UnUndoable));
                        break;
                }
            }
            // Called last, so the undo bracket is already open when the operation begins changing
            // state.
            base.OnOperateStart(e);
        }

        void PolylineWorkLayer_FontChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Font = new Fennerel.DataLayers.Font(Font.Name, Font.Size, (int)Font.Style);
            }
        }

        /// <summary>
        /// Parameterless constructor. It runs BuildDataLayer before the change handlers are
        /// attached, then subscribes to the same visual change events as the other constructor.
        /// </summary>
        public PolylineWorkLayer()
        {
            BuildDataLayer();
            TextChanged += new EventHandler(PolylineWorkLayer_TextChanged);
            FontChanged += new EventHandler(PolylineWorkLayer_FontChanged);
            FontColorChanged += new EventHandler(PolylineWorkLayer_FontColorChanged);
            IsSelectedChanged += new EventHandler(PolylineWorkLayer_IsSelectedChanged);
            IsBackgroundChanged += new EventHandler(PolylineWorkLayer_IsBackgroundChanged);
            IsLockedChanged += new EventHandler(PolylineWorkLayer_IsLockedChanged);
            TextFormatChanged += new EventHandler(PolylineWorkLayer_TextFormatChanged);
            OriginSizeChanged += new EventHandler(PolylineWorkLayer_OriginSizeChanged);
            AngleChanged += new EventHandler(PolylineWorkLayer_AngleChanged);
            Points.Added += new EventHandler<AddObjectEventArgs<Dot2D>>(Points_Added);
            Points.Inserted += new EventHandler<InsertObjectEventArgs<Dot2D>>(Points_Inserted);
            Points.Removed += new EventHandler<InsertObjectEventArgs<Dot2D>>(Points_Removed);
            Points.Adding += new EventHandler<AddObjectEventArgs<Dot2D>>(Points_Adding);
            StrokeColorChanged += new EventHandler(PolylineWorkLayer_StrokeColorChanged);
            LineWidthChanged += new EventHandler(PolylineWorkLayer_LineWidthChanged);
            LineTypeChanged += new EventHandler(PolylineWorkLayer_LineTypeChanged);
            LocationChanged += new EventHandler<LocationEventArgs>(PolylineWorkLayer_LocationChanged);
            SizeChanged += new EventHandler(PolylineWorkLayer_SizeChanged);
            DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(PolylineWorkLayer_DataSourceChanged);
            FillDataValidChanged += new EventHandler(PolylineWorkLayer_FillDataValidChanged);
            DataFormatChanged += new EventHandler(PolylineWorkLayer_DataFormatChanged);
            PrecisionChanged += new EventHandler(PolylineWorkLayer_PrecisionChanged);
            PrecisionOfAngleChanged += new EventHandler(PolylineWorkLayer_PrecisionOfAngleChanged);
            IsClosedChanged += new EventHandler(PolylineWorkLayer_IsClosedChanged);
            FillModeChanged += new EventHandler(PolylineWorkLayer_FillModeChanged);
            FilletRadiusChanged += new EventHandler(PolylineWorkLayer_FilletRadiusChanged);
            AutoAdjectFontSizeChanged += new EventHandler(PolylineWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// Runs just before the data layer is serialized, so the saved data reflects the visual's
        /// latest state, including a full rewrite of the point list.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        void PolylineWorkLayer_FilletRadiusChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FilletRadius = FilletRadius;
            }
        }

        /// <summary>
        /// A size change moves the vertices, so every vertex is copied back into the data layer
        /// under one WorkLayer_SetSize undo step.
        /// </summary>
        void PolylineWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            Polyline polyline = Graph as Polyline;

            if (DataLayer != null && polyline != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.WorkLayer_SetSize, UndoMode.Undoable));
                for (int i = 0; i <= DataLayer.Points.Count - 1; i++)
                {
                    DataLayer.Points[i] = new Fennerel.DataLayers.Point(polyline.VertexDots[i].X, polyline.VertexDots[i].Y);
                }
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.WorkLayer_SetSize, UndoMode.Undoable));
            }
        }

        /// <summary>
        /// Moving the element shifts all vertices. They are written back under one
        /// WorkLayer_SetLocation undo step.
        /// </summary>
        void PolylineWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            Polyline polyline = Graph as Polyline;

            if (DataLayer != null && polyline != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.WorkLayer_SetLocation, UndoMode.Undoable));
                for (int i = 0; i <= DataLayer.Points.Count - 1; i++)
                {
                    DataLayer.Points[i] = new Fennerel.DataLayers.Point(polyline.VertexDots[i].X, polyline.VertexDots[i].Y);
                }
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.WorkLayer_SetLocation, UndoMode.Undoable));
            }
        }

        /// <summary>
        /// Opens the AddPoint bracket before the vertex is added. Points_Added closes it once the
        /// data layer has received the point.
        /// </summary>
        void Points_Adding(object sender, AddObjectEventArgs<Dot2D> e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.PolylineDataLayer_AddPoint, UndoMode.UnUndoable));
            }
        }

        /// <summary>
        /// Removes the matching data-layer point at the same index. The count guard in the
        /// data-layer Removed handler then stops the change from echoing back.
        /// </summary>
        void Points_Removed(object sender, InsertObjectEventArgs<Dot2D> e)
        {
            if (DataLayer != null)
            {
                DataLayer.Points.RemoveAt(e.Index);
            }
        }

        /// <summary>
        /// Inserts a copy of the new vertex at the same index in the data layer, keeping the two
        /// lists in the same order.
        /// </summary>
        void Points_Inserted(object sender, InsertObjectEventArgs<Dot2D> e)
        {
            if (DataLayer != null)
            {
                DataLayer.Points.Insert(e.Index, new Fennerel.DataLayers.Point(e.Object.X, e.Object.Y));
            }
        }

        /// <summary>
        /// Appends a copy of the new vertex to the data layer, then closes the bracket that
        /// Points_Adding opened.
        /// </summary>
        void Points_Added(object sender, AddObjectEventArgs<Dot2D> e)
        {
            if (DataLayer != null)
            {
                DataLayer.Points.Add(new Fennerel.DataLayers.Point(e.Object.X, e.Object.Y));
                // Uses the same resource and mode as Points_Adding, so the Begin and End pair
                // match.
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.PolylineDataLayer_AddPoint, UndoMode.UnUndoable));
            }
        }

        /// <summary>
        /// A rotation moves every vertex and the direction, so both are written back under one
        /// SetAngle undo step, with the angle in degrees.
        /// </summary>
        void PolylineWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            Polyline polyline = Graph as Polyline;

            if (DataLayer != null && polyline != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.PolylineDataLayer_SetAngle, UndoMode.Undoable));
                // Indexes by the vertex count, which relies on the data layer having at least as
                // many points.
                for (int i = 0; i <= polyline.VertexDots.Count - 1; i++)
                {
                    DataLayer.Points[i] = new Fennerel.DataLayers.Point(polyline.VertexDots[i].X, polyline.VertexDots[i].Y);
                }
                DataLayer.Angle = polyline.Direction.Angle / System.Math.PI * 180;
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.PolylineDataLayer_SetAngle, UndoMode.Undoable));
            }
        }

        /// <summary>
        /// The data layer stores the origin size as a size value built from the width and height.
        /// </summary>
        void PolylineWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.OriginSize = new Fennerel.DataLayers.Size(OriginSize.Width, OriginSize.Height);
            }
        }

        void PolylineWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = IsBackground;
            }
        }

        void PolylineWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsSelected = IsSelected;
            }
        }

        /// <summary>
        /// Each simple property handler like this one copies a single visual value into the data
        /// layer and is skipped while no data layer is attached.
        /// </summary>
        void PolylineWorkLayer_TextChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Text = Text;
            }
        }
    }
}
