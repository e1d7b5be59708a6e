/*
 * Keeps an on-canvas equilateral triangle, which also carries text, line, fill and data-source
 * settings, in step with an EquilateralTriangleDataLayer in both directions. When the visual
 * changes, it raises its own ...Changed events, and handlers wired in the constructors write each
 * new value into the data layer. When the data layer changes, it raises PropertyReplaced, and
 * NewObject_PropertyReplaced copies the named property back onto the visual. BuildDataLayer pushes
 * the whole visual state into the data layer, and it also runs whenever the data layer raises
 * DataSerializing; ConstructWorkLayer pulls the whole data-layer state onto the visual.
 * Interactive operations and geometry changes are bracketed by HandUndoBegin/HandUndoEnd pairs on
 * the data layer, and the DataLayer setter is where the data-layer subscriptions move from an old
 * layer to a new one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.VectorGraphics;
using Fennerel.WorkLayers;
using Fennerel.Undo;
using Fennerel.Data;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms;
using Fennerel.Forms.Drawing;
using Color = Fennerel.DataLayers.Color;
using Point = Fennerel.DataLayers.Point;
using Size = Fennerel.DataLayers.Size;
using Font = System.Drawing.Font;
using EquilateralTriangle = Fennerel.VectorGraphics.EquilateralTriangle;
using Triangle = Fennerel.VectorGraphics.Triangle;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// Inherits drawing, geometry and all the change events it listens to from the visual
    /// EquilateralTriangle element, and exposes its paired data layer both typed and through the
    /// untyped IWorkLayer interface.
    /// </summary>
    public class EquilateralTriangleWorkLayer:
        Fennerel.Visual.Elements.EquilateralTriangle,
        IWorkLayer<EquilateralTriangleDataLayer>,
        IWorkLayer
    {
        /// <summary>
        /// Hidden from property grids. Assigning an object that differs by != detaches
        /// DataSerializing from the old layer, attaches it to the new one, then calls
        /// OnDataLayerReplaced to move the PropertyReplaced subscription and notify listeners.
        /// Assigning the current object again does nothing, so handlers are never attached twice to
        /// one layer.
        /// </summary>
        [Browsable(false)]
        public EquilateralTriangleDataLayer DataLayer
        {
            get
            {
                return (_DataLayer);
            }
            set
            {
                if (value != _DataLayer)
                {
                    // The replace arguments are built before _DataLayer is overwritten, so
                    // OldObject still refers to the layer being dropped.
                    ObjectReplaceEventArgs<EquilateralTriangleDataLayer> be =
                    new ObjectReplaceEventArgs<EquilateralTriangleDataLayer>(_DataLayer, value);
                    if (_DataLayer != null)
                    {
                        // Unhooking the old layer stops a later serialization of that layer from
                        // running BuildDataLayer on this element.
                        _DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
                    }
                    _DataLayer = value;
                    // A null value is allowed; the element then has no data layer and the handlers
                    // below skip their work.
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);
                    }
                    OnDataLayerReplaced(be);
                }
            }
        }

        /// <summary>
        /// Backing field; it stays null until BuildDataLayer or an assignment supplies a layer,
        /// which is why nearly every handler checks DataLayer for null first.
        /// </summary>
        private EquilateralTriangleDataLayer _DataLayer = null;

        /// <summary>
        /// Runs after the field already holds the new layer. Listeners get the old and new objects
        /// widened to IDataLayer first, and then PropertyReplaced is moved, so this element reacts
        /// only to property changes of the layer it currently holds.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<EquilateralTriangleDataLayer> e)
        {
            if (DataLayerReplaced != null)
            {
                DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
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
        /// Copies one changed data-layer property onto the visual, chosen by the property name
        /// carried in the event; names not listed are ignored. Conversions run the opposite way to
        /// the visual-side handlers: data-layer colours, fonts, alignment integers and enum
        /// integers become System.Drawing and drawing types.
        /// </summary>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // Drops events that arrive while no layer is held.
            if (_DataLayer == null)
            {
                return;
            }
            switch (e.PropertyName)
            {
                case "Text":
                    this.Text = _DataLayer.Text;
                    break;
                case "Font":
                    // The data-layer font stores the family name, a double size and an integer
                    // style, and the style is cast straight to FontStyle: size 10.5 and style 3
                    // give a 10.5f Bold | Italic font.
                    this.Font = new Font(_DataLayer.Font.FamilyName, (float)(_DataLayer.Font.Size), (FontStyle)(_DataLayer.Font.Style));
                    break;
                case "FontColor":
                    // Each colour channel is copied separately; A, R, G, B of 255, 0, 128, 0
                    // produce an opaque green.
                    this.FontColor = System.Drawing.Color.FromArgb(_DataLayer.FontColor.A, _DataLayer.FontColor.R, _DataLayer.FontColor.G, _DataLayer.FontColor.B);
                    break;
                case "StrokeColor":
                    this.StrokeColor = System.Drawing.Color.FromArgb(_DataLayer.StrokeColor.A, _DataLayer.StrokeColor.R, _DataLayer.StrokeColor.G, _DataLayer.StrokeColor.B);
                    break;
                case "FillColor":
                    this.FillColor = System.Drawing.Color.FromArgb(_DataLayer.FillColor.A, _DataLayer.FillColor.R, _DataLayer.FillColor.G, _DataLayer.FillColor.B);
                    break;
                case "Vertex":
                    // The points are only touched when Graph really is an EquilateralTriangle;
                    // otherwise the change is skipped and no refresh is requested.
                    EquilateralTriangle ed4 = this.Graph as EquilateralTriangle;
                    if (ed4 != null)
                    {
                        // Besides the vertex, DotTwo is re-read from the data layer, so the graph
                        // takes whatever DotTwo the data layer holds after this change. The
                        // element's update region is then refreshed.
                        ed4.Vertex = new Dot2D(_DataLayer.Vertex.X, _DataLayer.Vertex.Y);
                        ed4.DotTwo = new Dot2D(_DataLayer.DotTwo.X, _DataLayer.DotTwo.Y);
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DotOne":
                    EquilateralTriangle ed3 = this.Graph as EquilateralTriangle;
                    if (ed3 != null)
                    {
                        // As with Vertex, DotTwo is copied along with DotOne before the refresh.
                        ed3.DotOne = new Dot2D(_DataLayer.DotOne.X, _DataLayer.DotOne.Y);
                        ed3.DotTwo = new Dot2D(_DataLayer.DotTwo.X, _DataLayer.DotTwo.Y);
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DotTwo":
                    EquilateralTriangle ed2 = this.Graph as EquilateralTriangle;
                    if (ed2 != null)
                    {
                        // Only DotTwo itself changes here, followed by a refresh of the update
                        // region.
                        ed2.DotTwo = new Dot2D(_DataLayer.DotTwo.X, _DataLayer.DotTwo.Y);
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "IsSelected":
                    this.IsSelected = _DataLayer.IsSelected;
                    break;
                case "IsBackground":
                    this.IsBackground = _DataLayer.IsBackground;
                    break;
                case "IsLocked":
                    this.IsLocked = _DataLayer.IsLocked;
                    break;
                case "TextAlignment":
                    // The data layer keeps alignment as integers and the blank margins as doubles.
                    // They are cast back and assigned as one new format object rather than field
                    // by field.
                    AlignmentFormat fmt = new AlignmentFormat();
                    fmt.Horizontal = (HorizontalAlignment)(_DataLayer.TextAlignment.Horizontal);
                    fmt.HorizontalBlank = (float)_DataLayer.TextAlignment.HorizontalBlank;
                    fmt.Vertical = (VerticalAlignment)(_DataLayer.TextAlignment.Vertical);
                    fmt.VerticalBlank = (float)_DataLayer.TextAlignment.VerticalBlank;
                    this.TextFormat = fmt;
                    break;
                case "OriginSize":
                    // OriginSize is rebuilt as a LengthSize from the data layer's width and
                    // height.
                    OriginSize = new Fennerel.Measurement.LengthSize(_DataLayer.OriginSize.Width, _DataLayer.OriginSize.Height);
                    break;
                case "LineType":
                    // The stored integer is cast directly to the drawing LineType enum.
                    LineType = (Fennerel.Forms.Drawing.LineType)_DataLayer.LineType;
                    break;
                case "LineWidth":
                    LineWidth = (float)_DataLayer.LineWidth;
                    break;
                case "DataSourceName":
                    // The first step drops an existing source when the new name is empty but the
                    // current name is not. For example, a source named A with the data-layer name
                    // set to empty gives TargetDataSource = null, and because the name is empty no
                    // new source is created. A source that survives is renamed and refreshed; with
                    // no source and a non-empty name, a new one is built from all six data-layer
                    // strings.
                    if (this.TargetDataSource != null && string.IsNullOrEmpty(_DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                        this.TargetDataSource = null;
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.Name = _DataLayer.DataSourceName;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(_DataLayer.DataSourceName) == false)
                        {
                            // The new source takes every field from the data layer, with Name
                            // assigned last.
                            TargetDataSource dataSource = new TargetDataSource();
                            dataSource.BindingName = _DataLayer.BindingName;
                            dataSource.TableName = _DataLayer.TableName;
                            dataSource.ConnectionString = _DataLayer.ConnectionString;
                            dataSource.TypeName = _DataLayer.DataSourceType;
                            dataSource.SQLCode = _DataLayer.SQLCode;
                            dataSource.Name = _DataLayer.DataSourceName;
                            this.TargetDataSource = dataSource;
                        }
                    }
                    break;
                case "BindingName":
                    // The remaining data-source fields are copied only when a source already
                    // exists. Without one, the value stays in the data layer alone until a
                    // DataSourceName change creates a source from it.
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.BindingName = _DataLayer.BindingName;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = _DataLayer.ConnectionString;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = _DataLayer.DataSourceType;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "TableName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = _DataLayer.TableName;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = _DataLayer.SQLCode;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "FillDataValid":
                    // Formatting, precision, fillet and font-sizing settings are plain copies with
                    // no explicit refresh request.
                    FillDataValid = _DataLayer.FillDataValid;
                    break;
                case "DataFormat":
                    DataFormat = _DataLayer.DataFormat;
                    break;
                case "Precision":
                    Precision = _DataLayer.Precision;
                    break;
                case "PrecisionOfAngle":
                    PrecisionOfAngle = _DataLayer.PrecisionOfAngle;
                    break;
                case "FilletRadius":
                    FilletRadius = _DataLayer.FilletRadius;
                    break;
                case "AutoAdjectFontSize":
                    // Reads through the DataLayer property, which returns the same object as
                    // _DataLayer.
                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                    break;
            }
        }
        /// <summary>
        /// Factory used by BuildDataLayer and the IWorkLayer interface; each call returns a new
        /// layer that is not yet attached to anything.
        /// </summary>
        public EquilateralTriangleDataLayer NewDataLayer()
        {
            return (new EquilateralTriangleDataLayer());
        }
        /// <summary>
        /// 由当前工作层创建连接层。
        /// </summary>
        public void BuildDataLayer()
        {
            // Creating through the DataLayer property rather than the field is what subscribes
            // DataSerializing and PropertyReplaced on the new layer.
            if (DataLayer == null)
            {
                DataLayer = NewDataLayer();
            }
            // Stops here if NewDataLayer produced null.
            if (DataLayer == null)
            {
                return;
            }
            DataLayer.FillDataValid = this.FillDataValid;
            DataLayer.DataFormat = this.DataFormat;
            // With no source, the six data-source strings are set to empty strings rather than
            // null, so IsNullOrEmpty tests in ConstructWorkLayer and NewObject_PropertyReplaced
            // see no data source.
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
            DataLayer.LineWidth = LineWidth;
            DataLayer.LineType = (int)LineType;
            // Colours go out channel by channel into the data layer's own Color type.
            DataLayer.StrokeColor = new Color(StrokeColor.A, StrokeColor.R, StrokeColor.G, StrokeColor.B);
            DataLayer.FillColor = new Color(FillColor.A, FillColor.R, FillColor.G, FillColor.B);
            DataLayer.Text = Text;
            DataLayer.FontColor = new Color(FontColor.A, FontColor.R, FontColor.G, FontColor.B);
            // The data layer stores Font.Name, the float size widened to double and FontStyle as
            // an int, so a bold 12-point font is stored as 12.0 and style 1.
            DataLayer.Font = new Fennerel.DataLayers.Font(Font.Name, (double)Font.Size, (int)Font.Style);
            DataLayer.IsSelected = IsSelected;
            // The points are only saved when Graph is an EquilateralTriangle; otherwise the data
            // layer keeps the points it already had.
            EquilateralTriangle triangle = (this.Graph as EquilateralTriangle);
            if (triangle != null)
            {
                DataLayer.DotTwo = new Point(triangle.DotTwo.X, triangle.DotTwo.Y);
                DataLayer.DotOne = new Point(triangle.DotOne.X, triangle.DotOne.Y);
                DataLayer.Vertex = new Point(triangle.Vertex.X, triangle.Vertex.Y);
            }
            DataLayer.OriginSize = new Size(OriginSize.Width, OriginSize.Height);
            // Enum alignments are stored as integers alongside the two blank margins.
            DataLayer.TextAlignment = new Alignment((int)TextFormat.Horizontal, TextFormat.HorizontalBlank, (int)TextFormat.Vertical, TextFormat.VerticalBlank);
            DataLayer.IsLocked = this.IsLocked;
            DataLayer.IsBackground = this.IsBackground;
            DataLayer.FilletRadius = this.FilletRadius;
            DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
        }

        /// <summary>
        /// 由连接层创建工作层。
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {
                // IsConstructing reads true through its public getter while the data-layer values
                // are being applied.
                IsConstructing = true;
                // With no data layer nothing is copied, but the flag is still reset below.
                if (DataLayer != null)
                {
                    FillDataValid = DataLayer.FillDataValid;
                    DataFormat = DataLayer.DataFormat;

                    #region V4.4中修改
                    // Three specific stored DataSourceName values are rewritten in the data layer
                    // itself before any source is built, two of them to the same replacement. The
                    // source created or updated below therefore takes the replaced name.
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

                    #endregion
                    // An existing source is updated field by field, with Name last, even when the
                    // stored name is empty. Only when no source exists does an empty name mean
                    // that none is created.
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.BindingName = DataLayer.BindingName;
                        TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        TargetDataSource.TypeName = DataLayer.DataSourceType;
                        TargetDataSource.TableName = DataLayer.TableName;
                        TargetDataSource.SQLCode = DataLayer.SQLCode;
                        TargetDataSource.Name = DataLayer.DataSourceName;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(DataLayer.DataSourceName) == false)
                        {
                            TargetDataSource dataSource = new TargetDataSource();
                            dataSource.BindingName = DataLayer.BindingName;
                            dataSource.TableName = DataLayer.TableName;
                            dataSource.ConnectionString = DataLayer.ConnectionString;
                            dataSource.TypeName = DataLayer.DataSourceType;
                            dataSource.SQLCode = DataLayer.SQLCode;
                            dataSource.Name = DataLayer.DataSourceName;
                            this.TargetDataSource = dataSource;
                        }
                    }
                    // The visual properties are applied after the data source, reading every value
                    // from the data layer.
                    Text = DataLayer.Text;
                    FillColor = System.Drawing.Color.FromArgb(DataLayer.FillColor.A, DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B);
                    StrokeColor = System.Drawing.Color.FromArgb(DataLayer.StrokeColor.A, DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B);
                    LineWidth = (float)DataLayer.LineWidth;
                    LineType = (Fennerel.Forms.Drawing.LineType)DataLayer.LineType;
                    FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
                    Font = new Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
                    IsSelected = DataLayer.IsSelected;
                    // The points are set in the order Vertex, DotOne, DotTwo, and only when Graph
                    // is an EquilateralTriangle.
                    EquilateralTriangle triangle = (this.Graph as EquilateralTriangle);
                    if (triangle != null)
                    {
                        triangle.Vertex = new Dot2D(DataLayer.Vertex.X, DataLayer.Vertex.Y);
                        triangle.DotOne = new Dot2D(DataLayer.DotOne.X, DataLayer.DotOne.Y);
                        triangle.DotTwo = new Dot2D(DataLayer.DotTwo.X, DataLayer.DotTwo.Y);
                    }
                    IsLocked = DataLayer.IsLocked;
                    // The stored alignment integers and double margins are turned back into a
                    // drawing AlignmentFormat.
                    AlignmentFormat fmt = new AlignmentFormat();
                    fmt.Horizontal = (HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    fmt.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    fmt.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    fmt.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    TextFormat = fmt;
                    // Precision and PrecisionOfAngle are read here as well, along with the other
                    // data-layer values.
                    OriginSize = new Fennerel.Measurement.LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    IsBackground = DataLayer.IsBackground;
                    PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    Precision = DataLayer.Precision;
                    FilletRadius = DataLayer.FilletRadius;
                    this.AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                }
                IsConstructing = false;
            }
            catch (Exception e)
            {
                // Any exception raised during loading is shown to the user as a message box with
                // its text and is not rethrown.
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Hidden from property grids. Only this class can set it, and only ConstructWorkLayer
        /// does.
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get
            {
                return (_IsConstructing);
            }
            private set
            {
                _IsConstructing = value;
            }
        }

        private bool _IsConstructing = false;

        /// <summary>
        /// Untyped view of DataLayer. The getter returns the typed layer, and the setter casts with
        /// as, so a layer of any other type is stored as null and the current layer is detached
        /// through the typed setter.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                this.DataLayer = value as EquilateralTriangleDataLayer;
            }
        }

        /// <summary>
        /// Exposes the typed factory result as IDataLayer.
        /// </summary>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        }

        /// <summary>
        /// Raised from OnDataLayerReplaced each time the DataLayer property actually changes,
        /// carrying the old and new layers as IDataLayer; either one may be null.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="location">位置点</param>
        /// <param name="bCreate">是否创建标志</param>
        public EquilateralTriangleWorkLayer(
            PointF location,
            bool bCreate
            )
            : base(location, bCreate)
        {
            // The data layer is built before any handler is attached, so the initial copy of the
            // visual's state does not pass through the per-property handlers below.
            this.BuildDataLayer();
            // Each change event is wired to a handler that writes just that value into the data
            // layer; the parameterless constructor repeats this same list, so both lists must
            // change together.
            this.TextChanged += new EventHandler(WordEquilateralTriangle_TextChanged);
            this.FontChanged += new EventHandler(WorkEquilateralTriangle_FontChanged);
            this.FontColorChanged += new EventHandler(WorkEquilateralTriangle_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(EquilateralTriangleWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(EquilateralTriangleWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(EquilateralTriangleWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(EquilateralTriangleWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(EquilateralTriangleWorkLayer_OriginSizeChanged);
            // Angle, location and size changes each rewrite all three triangle points inside their
            // own undo group.
            this.AngleChanged += new EventHandler(EquilateralTriangleWorkLayer_AngleChanged);
            this.StrokeColorChanged += new EventHandler(EquilateralTriangleWorkLayer_StrokeColorChanged);
            this.FillColorChanged += new EventHandler(EquilateralTriangleWorkLayer_FillColorChanged);
            this.LineWidthChanged += new EventHandler(EquilateralTriangleWorkLayer_LineWidthChanged);
            this.LineTypeChanged += new EventHandler(EquilateralTriangleWorkLayer_LineTypeChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(EquilateralTriangleWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(EquilateralTriangleWorkLayer_SizeChanged);
            // The source replacement is handled both here and through the OnDataSourceChanged
            // override, which moves the inner change subscription.
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(EquilateralTriangleWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(EquilateralTriangleWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(EquilateralTriangleWorkLayer_DataFormatChanged);
            this.PrecisionChanged += new EventHandler(EquilateralTriangleWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(EquilateralTriangleWorkLayer_PrecisionOfAngleChanged);
            this.FilletRadiusChanged += new EventHandler(EquilateralTriangleWorkLayer_FilletRadiusChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(EquilateralTriangleWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// Like the other single-value handlers below, this does nothing while no data layer is
        /// attached.
        /// </summary>
        private void EquilateralTriangleWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
            }
        }

        private void EquilateralTriangleWorkLayer_FilletRadiusChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FilletRadius = FilletRadius;
            }
        }

        private void EquilateralTriangleWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PrecisionOfAngle = PrecisionOfAngle;
            }
        }

        private void EquilateralTriangleWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Precision = Precision;
            }
        }

        private void EquilateralTriangleWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.DataFormat = DataFormat;
            }
        }

        private void EquilateralTriangleWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillDataValid = FillDataValid;
            }
        }

        /// <summary>
        /// Moves the subscription on the source's own DataSourceChanged event from the old
        /// TargetDataSource to the new one, then calls the base implementation. Edits made inside
        /// the current source therefore also reach UpdateDataLayerDataSource.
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
        /// Fires on the current TargetDataSource's own change event and refreshes the data layer's
        /// data-source strings from it.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            UpdateDataLayerDataSource();
        }


        /// <summary>
        /// Handler for the element's DataSourceChanged event. The replace details are not used,
        /// because the current TargetDataSource is read directly.
        /// </summary>
        private void EquilateralTriangleWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Unhooks the current source's change event before base disposal. The removal matches the
        /// earlier subscription because delegates for the same instance method on the same object
        /// compare equal.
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
        /// Copies the current TargetDataSource into the six data-source strings of the data layer,
        /// or empties them all when there is no source. Both paths place the six writes between one
        /// HandUndoBegin and HandUndoEnd that share the same operation text and NotKeepPace mode,
        /// so the writes are grouped together.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (DataLayer == null)
            {
                return;
            }
            if (this.TargetDataSource != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, UndoMode.NotKeepPace));
                DataLayer.DataSourceName = this.TargetDataSource.Name;
                DataLayer.BindingName = this.TargetDataSource.BindingName;
                DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                DataLayer.TableName = this.TargetDataSource.TableName;
                DataLayer.SQLCode = this.TargetDataSource.SQLCode;
                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, UndoMode.NotKeepPace));
            }
            else
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, UndoMode.NotKeepPace));
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
                this.DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, UndoMode.NotKeepPace));
            }
        }

        /// <summary>
        /// Stores the enum as its integer value in the data layer.
        /// </summary>
        private void EquilateralTriangleWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.LineType = (int)LineType;
            }
        }
        private void EquilateralTriangleWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The float width is assigned directly to the data layer's LineWidth.
                DataLayer.LineWidth = LineWidth;
            }
        }
        private void EquilateralTriangleWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // Converted channel by channel into the data layer's Color.
                DataLayer.FillColor = new Color(FillColor.A, FillColor.R, FillColor.G, FillColor.B);
            }
        }
        private void EquilateralTriangleWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.StrokeColor = new Color(StrokeColor.A, StrokeColor.R, StrokeColor.G, StrokeColor.B);
            }
        }
        private void EquilateralTriangleWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // Built the same way as in BuildDataLayer: enum alignments as integers, with the
                // horizontal and vertical blanks alongside.
                Alignment alignment = new Alignment((int)TextFormat.Horizontal, TextFormat.HorizontalBlank, (int)TextFormat.Vertical, TextFormat.VerticalBlank);
                DataLayer.TextAlignment = alignment;
            }
        }
        private void EquilateralTriangleWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsLocked = IsLocked;
            }
        }
        /// <summary>
        /// The font colour goes into the data layer's Color channel by channel, like the stroke and
        /// fill colours.
        /// </summary>
        private void WorkEquilateralTriangle_FontColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FontColor = new Color(FontColor.A, FontColor.R, FontColor.G, FontColor.B);
            }
        }
        /// <summary>
        /// Closes the undo group that OnOperateStart opened for the same command, after the base
        /// class has finished the operation. Any data-layer writes made while the base class ran
        /// the operation therefore fall inside the group, and commands not listed neither open nor
        /// close a group.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);
            if (DataLayer != null)
            {
                // These command strings must stay identical to the ones in OnOperateStart, or a
                // begin would be left without its matching end.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, UndoMode.KeepPace));
                        break;
                    case "Control":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, UndoMode.KeepPace));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, UndoMode.KeepPace));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.KeepPace));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, UndoMode.KeepPace));
                        break;
                    case "Shear":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, UndoMode.KeepPace));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, UndoMode.KeepPace));
                        break;
                }
            }
        }
        /// <summary>
        /// After the base class reports that an operation is over, the current positions of the
        /// three points are written to the data layer, so it holds the shape's final geometry after
        /// a drag, rotation or similar operation.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);

            EquilateralTriangle ed = (this.Graph as EquilateralTriangle);
            if (this.DataLayer != null && ed != null)
            {
                this.DataLayer.DotTwo = new Point(ed.DotTwo.X, ed.DotTwo.Y);
                this.DataLayer.DotOne = new Point(ed.DotOne.X, ed.DotOne.Y);
                this.DataLayer.Vertex = new Point(ed.Vertex.X, ed.Vertex.Y);
            }
        }
        /// <summary>
        /// Opens an undo group on the data layer before the base class starts the operation; each
        /// listed command has its own resource text and uses KeepPace mode.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, UndoMode.KeepPace));
                        break;
                    case "Control":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, UndoMode.KeepPace));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, UndoMode.KeepPace));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.KeepPace));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, UndoMode.KeepPace));
                        break;
                    case "Shear":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, UndoMode.KeepPace));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, UndoMode.KeepPace));
                        break;
                }
            }
            base.OnOperateStart(e);
        }
        /// <summary>
        /// Stores the font as name, double size and integer style, the same encoding BuildDataLayer
        /// uses.
        /// </summary>
        private void WorkEquilateralTriangle_FontChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Font = new Fennerel.DataLayers.Font(Font.Name, (double)Font.Size, (int)Font.Style);
            }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public EquilateralTriangleWorkLayer()
        {
            // Same order as the other constructor: the layer is built first and the handlers are
            // attached afterwards.
            this.BuildDataLayer();
            this.TextChanged += new EventHandler(WordEquilateralTriangle_TextChanged);
            this.FontChanged += new EventHandler(WorkEquilateralTriangle_FontChanged);
            this.FontColorChanged += new EventHandler(WorkEquilateralTriangle_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(EquilateralTriangleWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(EquilateralTriangleWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(EquilateralTriangleWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(EquilateralTriangleWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(EquilateralTriangleWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(EquilateralTriangleWorkLayer_AngleChanged);
            this.StrokeColorChanged += new EventHandler(EquilateralTriangleWorkLayer_StrokeColorChanged);
            this.FillColorChanged += new EventHandler(EquilateralTriangleWorkLayer_FillColorChanged);
            this.LineWidthChanged += new EventHandler(EquilateralTriangleWorkLayer_LineWidthChanged);
            this.LineTypeChanged += new EventHandler(EquilateralTriangleWorkLayer_LineTypeChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(EquilateralTriangleWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(EquilateralTriangleWorkLayer_SizeChanged);
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(EquilateralTriangleWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(EquilateralTriangleWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(EquilateralTriangleWorkLayer_DataFormatChanged);
            this.PrecisionChanged += new EventHandler(EquilateralTriangleWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(EquilateralTriangleWorkLayer_PrecisionOfAngleChanged);
            this.FilletRadiusChanged += new EventHandler(EquilateralTriangleWorkLayer_FilletRadiusChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(EquilateralTriangleWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// Just before the data layer serializes, the whole visual state is copied into it again.
        /// What gets saved then reflects the visual even for changes that no handler has forwarded.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }
        /// <summary>
        /// A size change rewrites all three points, read through the general Triangle type, inside
        /// one undo group labelled with the set-size text.
        /// </summary>
        private void EquilateralTriangleWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            Triangle triangle = (this.Graph as Triangle);
            if (DataLayer != null && triangle != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, UndoMode.NotKeepPace));
                DataLayer.DotTwo = new Point(triangle.DotTwo.X, triangle.DotTwo.Y);
                DataLayer.DotOne = new Point(triangle.DotOne.X, triangle.DotOne.Y);
                DataLayer.Vertex = new Point(triangle.Vertex.X, triangle.Vertex.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, UndoMode.NotKeepPace));
            }
        }
        /// <summary>
        /// A location change stores the moved points in the same way, inside its own set-location
        /// undo group.
        /// </summary>
        private void EquilateralTriangleWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            Triangle triangle = (this.Graph as Triangle);
            if (DataLayer != null && triangle != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, UndoMode.NotKeepPace));
                DataLayer.DotTwo = new Point(triangle.DotTwo.X, triangle.DotTwo.Y);
                DataLayer.DotOne = new Point(triangle.DotOne.X, triangle.DotOne.Y);
                DataLayer.Vertex = new Point(triangle.Vertex.X, triangle.Vertex.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, UndoMode.NotKeepPace));
            }
        }
        /// <summary>
        /// An angle change casts Graph to EquilateralTriangle rather than Triangle and records the
        /// rotated points in one set-angle undo group.
        /// </summary>
        private void EquilateralTriangleWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            EquilateralTriangle ed = (this.Graph as EquilateralTriangle);
            if (DataLayer != null && ed != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.EquilateralTriangleWorkLayer_SetAngle, UndoMode.NotKeepPace));
                DataLayer.DotTwo = new Point(ed.DotTwo.X, ed.DotTwo.Y);
                DataLayer.DotOne = new Point(ed.DotOne.X, ed.DotOne.Y);
                DataLayer.Vertex = new Point(ed.Vertex.X, ed.Vertex.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.EquilateralTriangleWorkLayer_SetAngle, UndoMode.NotKeepPace));
            }
        }
        private void EquilateralTriangleWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The width and height are copied into a new data-layer Size.
                DataLayer.OriginSize = new Size(OriginSize.Width, OriginSize.Height);
            }
        }
        private void EquilateralTriangleWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = IsBackground;
            }
        }
        /// <summary>
        /// Keeps the data layer's selection flag equal to the visual's.
        /// </summary>
        private void EquilateralTriangleWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsSelected = IsSelected;
            }
        }
        /// <summary>
        /// Forwards the text as is; the data layer receives the same string the visual now holds.
        /// </summary>
        private void WordEquilateralTriangle_TextChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Text = Text;
            }
        }

        #endregion
    }
}
