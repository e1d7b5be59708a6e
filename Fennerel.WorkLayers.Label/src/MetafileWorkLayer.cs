/*
 * A picture element for a label layout that keeps its state mirrored in a serializable
 * MetafileDataLayer record, with the picture itself held there as raw bytes. Event handlers wired
 * in both constructors push each visual property change onto the record.
 * NewObject_PropertyReplaced pulls record changes back onto the visual by property name.
 * BuildDataLayer writes the whole visual state to the record, and runs again whenever the record
 * starts serializing. ConstructWorkLayer reads the whole record back into the visual while
 * IsConstructing is true. Geometry edits are bracketed by HandUndoBegin/HandUndoEnd on the record
 * so each one forms a single undo step.
 */
using System;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using System.Drawing;
using Fennerel.VectorGraphics;
using Fennerel.Data;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Undo;
using System.ComponentModel;
using Fennerel.Measurement;
using System.Windows.Forms;
using Fennerel.Forms.Drawing;
using System.IO;
using System.Drawing.Design;

namespace Fennerel.WorkLayers.Label
{
    public class MetafileWorkLayer : Picture, IWorkLayer<MetafileDataLayer>, IWorkLayer
    {
        /// <summary>
        /// Root folder for picture material, under the application start folder. The StartPath
        /// getter creates it on first read and joins the record's relative StartPath to it.
        /// </summary>
        private DirectoryInfo materialDirectory = new DirectoryInfo(Application.StartupPath + @"\Material");

        /// <summary>
        /// A single dialog reused by every BrowseImageFile call. Its InitialDirectory, Filter and
        /// FilterIndex are set again before each showing.
        /// </summary>
        private OpenFileDialog openFileDialog = new OpenFileDialog();
        /// <summary>
        /// Backing stream of the Image decoded from the record's bytes. Image.FromStream needs its
        /// stream to stay open for as long as the image is used, so the stream is kept in a field.
        /// It is closed only when new bytes replace it, and disposed in Dispose.
        /// </summary>
        private MemoryStream streamMetafile;

        /// <summary>
        /// BuildDataLayer runs before any handler is attached, so the first full copy of state into
        /// the record does not also go through the per-property handlers. The subscription list
        /// must be kept identical to the one in the parameterless constructor.
        /// </summary>
        public MetafileWorkLayer(System.Drawing.PointF location, bool bCreate)
            : base(location, bCreate)
        {
            BuildDataLayer();
            TextChanged += WordPicture_TextChanged;
            FontChanged += WorkPicture_FontChanged;
            FontColorChanged += WorkPicture_FontColorChanged;
            IsSelectedChanged += MetafileWorkLayer_IsSelectedChanged;
            IsBackgroundChanged += MetafileWorkLayer_IsBackgroundChanged;
            IsLockedChanged += MetafileWorkLayer_IsLockedChanged;
            TextFormatChanged += MetafileWorkLayer_TextFormatChanged;
            OriginSizeChanged += MetafileWorkLayer_OriginSizeChanged;
            AngleChanged += MetafileWorkLayer_AngleChanged;
            LocationChanged += MetafileWorkLayer_LocationChanged;
            SizeChanged += MetafileWorkLayer_SizeChanged;
            DataSourceChanged += MetafileWorkLayer_DataSourceChanged;
            FillDataValidChanged += MetafileWorkLayer_FillDataValidChanged;
            ProportionalZoomChanged += MetafileWorkLayer_ProportionalZoomChanged;
            PrecisionChanged += MetafileWorkLayer_PrecisionChanged;
            PrecisionOfAngleChanged += MetafileWorkLayer_PrecisionOfAngleChanged;
            DataSourceTypeChanged += MetafileWorkLayer_DataSourceTypeChanged;
            AutoAdjectFontSizeChanged += MetafileWorkLayer_AutoAdjectFontSizeChanged;
        }

        /// <summary>
        /// Same record setup and handler wiring as the other constructor, starting from the base
        /// class's parameterless construction.
        /// </summary>
        public MetafileWorkLayer()
        {
            BuildDataLayer();
            TextChanged += WordPicture_TextChanged;
            FontChanged += WorkPicture_FontChanged;
            FontColorChanged += WorkPicture_FontColorChanged;
            IsSelectedChanged += MetafileWorkLayer_IsSelectedChanged;
            IsBackgroundChanged += MetafileWorkLayer_IsBackgroundChanged;
            IsLockedChanged += MetafileWorkLayer_IsLockedChanged;
            TextFormatChanged += MetafileWorkLayer_TextFormatChanged;
            OriginSizeChanged += MetafileWorkLayer_OriginSizeChanged;
            AngleChanged += MetafileWorkLayer_AngleChanged;
            LocationChanged += MetafileWorkLayer_LocationChanged;
            SizeChanged += MetafileWorkLayer_SizeChanged;
            DataSourceChanged += MetafileWorkLayer_DataSourceChanged;
            FillDataValidChanged += MetafileWorkLayer_FillDataValidChanged;
            ProportionalZoomChanged += MetafileWorkLayer_ProportionalZoomChanged;
            PrecisionChanged += MetafileWorkLayer_PrecisionChanged;
            PrecisionOfAngleChanged += MetafileWorkLayer_PrecisionOfAngleChanged;
            DataSourceTypeChanged += MetafileWorkLayer_DataSourceTypeChanged;
            AutoAdjectFontSizeChanged += MetafileWorkLayer_AutoAdjectFontSizeChanged;
        }

        /// <summary>
        /// Each one-line handler of this kind copies a single visual property onto the record. The
        /// null check matters because IWorkLayer.DataLayer can set the record to null when it is
        /// given a record of another type.
        /// </summary>
        private void MetafileWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.AutoAdjectFontSize = AutoAdjectFontSize;
            }
        }

        private void MetafileWorkLayer_DataSourceTypeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PictureDataSourceType = DataSourceType;
            }
        }

        private void MetafileWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PrecisionOfAngle = PrecisionOfAngle;
            }
        }

        private void MetafileWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Precision = Precision;
            }
        }

        /// <summary>
        /// Skipped while ConstructWorkLayer is loading, so reading the flag from the record does
        /// not rewrite the stored sides. Otherwise the flag and the current Side0/Side1 of
        /// ContainRectangle are written together, with no undo bracket of their own.
        /// </summary>
        private void MetafileWorkLayer_ProportionalZoomChanged(object sender, EventArgs e)
        {
            if (DataLayer != null && !IsConstructing)
            {
                DataLayer.ProportionalZoom = ProportionalZoom;
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
            }
        }

        private void MetafileWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillDataValid = FillDataValid;
            }
        }

        /// <summary>
        /// Moves the inner DataSourceChanged subscription from the old target source to the new
        /// one. A replacement of the DataSource inside the current target then refreshes the
        /// record, and a detached target stops pushing updates.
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
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Fired by the current TargetDataSource when its inner DataSource is replaced. It takes
        /// the same path as a replacement of the target itself.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Fired when this element's own data source changes. The record's six connection fields
        /// are refreshed from it.
        /// </summary>
        private void MetafileWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Releases the picture stream and unhooks from the target source before the base class
        /// tears down the rest.
        /// </summary>
        public override void Dispose()
        {
            if (streamMetafile != null)
            {
                streamMetafile.Dispose();
            }
            if (TargetDataSource != null)
            {
                TargetDataSource.DataSourceChanged -= NewObject_DataSourceChanged;
            }
            base.Dispose();
        }

        /// <summary>
        /// Copies Name, BindingName, ConnectionString, TypeName, TableName and SQLCode from the
        /// target source into the record. With no target, all six are set to empty strings so the
        /// record does not keep an earlier binding. Nothing happens when there is no record.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (DataLayer == null)
            {
                return;
            }
            // Begin and End carry the same resource text and Merge mode, bracketing the six
            // assignments as one undo step.
            DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Merge));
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
            DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Merge));
        }

        /// <summary>
        /// Rotation can move the origin as well as both side vectors, so all three are written
        /// inside one undo bracket labelled as an angle change.
        /// </summary>
        private void MetafileWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.PictureWorkLayer_SetAngle, UndoMode.Merge));
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.PictureWorkLayer_SetAngle, UndoMode.Merge));
            }
        }

        /// <summary>
        /// Enum values are stored as ints. The TextAlignment case in NewObject_PropertyReplaced
        /// casts them back, so the numbering must match between the record and AlignmentFormat.
        /// </summary>
        private void MetafileWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                Alignment alignment = new Alignment((int)TextFormat.Horizontal, TextFormat.HorizontalBlank, (int)TextFormat.Vertical, TextFormat.VerticalBlank);
                DataLayer.TextAlignment = alignment;
            }
        }

        private void MetafileWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsLocked = IsLocked;
            }
        }

        /// <summary>
        /// The color is split into alpha, red, green and blue bytes. The FontColor case rebuilds it
        /// with Color.FromArgb in the same order.
        /// </summary>
        private void WorkPicture_FontColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FontColor = new Fennerel.DataLayers.Color(FontColor.A, FontColor.R, FontColor.G, FontColor.B);
            }
        }

        /// <summary>
        /// Closes the undo step that OnOperateStart opened for the same command. The seven command
        /// names and resource texts must match those in OnOperateStart, or a bracket is left open.
        /// Any other command opens and closes nothing. The base runs first, so changes it makes
        /// while finishing the operation fall inside the step.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.Normal));
                        break;
                    case "Control":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.Normal));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.Normal));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Normal));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.Normal));
                        break;
                    case "Shear":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.Normal));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.Normal));
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the current origin and sides without an undo bracket of its own. When called
        /// between OnOperateStart and OnOperateEnd, these writes land in the step opened for that
        /// command.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            if (DataLayer != null)
            {
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
            }
        }

        /// <summary>
        /// The bracket is opened before the base starts the operation, so every record change made
        /// during the drag belongs to one step. For example, a "Rotate" command opens a step
        /// labelled ActiveVisual_Rotate here and closes it in OnOperateEnd.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.Normal));
                        break;
                    case "Control":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.Normal));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.Normal));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Normal));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.Normal));
                        break;
                    case "Shear":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.Normal));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.Normal));
                        break;
                }
            }
            base.OnOperateStart(e);
        }

        /// <summary>
        /// The font is stored as name, size and style cast to int. The Font case reads the name
        /// back from FamilyName and casts the style back to FontStyle.
        /// </summary>
        private void WorkPicture_FontChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Font = new Fennerel.DataLayers.Font(Font.Name, Font.Size, (int)Font.Style);
            }
        }

        /// <summary>
        /// Rebuilds the full record just before it is serialized. Fields with no change handler in
        /// this class, such as DataFormat, reach the record only through this rebuild.
        /// IsBackground, Precision and PrecisionOfAngle are not rewritten by BuildDataLayer and
        /// rely on their handlers.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        /// <summary>
        /// Same geometry copy as the angle handler, but recorded as a size change.
        /// </summary>
        private void MetafileWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.WorkLayer_SetSize, UndoMode.Merge));
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.WorkLayer_SetSize, UndoMode.Merge));
            }
        }

        /// <summary>
        /// Same geometry copy again, recorded as a location change. The LocationEventArgs values go
        /// unused, and ContainRectangle is read directly.
        /// </summary>
        private void MetafileWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.WorkLayer_SetLocation, UndoMode.Merge));
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.WorkLayer_SetLocation, UndoMode.Merge));
            }
        }

        /// <summary>
        /// Converts the visual's LengthSize into the record's Size type, using width and height
        /// only.
        /// </summary>
        private void MetafileWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.OriginSize = new Fennerel.DataLayers.Size(OriginSize.Width, OriginSize.Height);
            }
        }

        private void MetafileWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = IsBackground;
            }
        }

        private void MetafileWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsSelected = IsSelected;
            }
        }

        /// <summary>
        /// Text goes to the record as is. The Text case copies it back unchanged.
        /// </summary>
        private void WordPicture_TextChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Text = Text;
            }
        }

        #region IWorkLayer 成员
        /// <summary>
        /// Backing field for the record. It is only replaced through the DataLayer setter, which
        /// also moves the event subscriptions.
        /// </summary>
        private MetafileDataLayer _DataLayer = null;
        [Browsable(false)]
        public MetafileDataLayer DataLayer
        {
            get
            {
                return _DataLayer;
            }
            // The reference check stops a repeated assignment of the same record from subscribing
            // DataSerializing twice, which would run BuildDataLayer twice per save. The event args
            // are built before the field changes so they capture the outgoing record.
            set
            {
                if (!object.ReferenceEquals(value, _DataLayer))
                {
                    ObjectReplaceEventArgs<MetafileDataLayer> e = new ObjectReplaceEventArgs<MetafileDataLayer>(_DataLayer, value);
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing -= DataLayer_DataSerializing;
                    }
                    _DataLayer = value;
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing += DataLayer_DataSerializing;
                    }
                    OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// Raises the interface-typed replacement event first, then moves the PropertyReplaced
        /// subscription. Listeners therefore run before the new record is hooked. Any property
        /// changes they make on it during the event are not mirrored back onto the visual.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<MetafileDataLayer> e)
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
        /// Mirrors a record property back onto the visual, chosen by the property name string. The
        /// names must match the record's property names exactly, and unknown names are ignored.
        /// Values are read from DataLayer, not from the sender or the event args. Assigning a
        /// visual property can fire the matching handler above, which writes the same value back to
        /// the record.
        /// </summary>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (_DataLayer == null)
            {
                return;
            }
            switch (e.PropertyName)
            {
                case "AutoAdjectFontSize":
                    AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                    break;
                case "Precision":
                    Precision = DataLayer.Precision;
                    break;
                case "PrecisionOfAngle":
                    PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    break;
                // Data-source fields are patched into the existing target in place and the element
                // is redrawn. With no target, these fields are dropped, and a target is only
                // created through the DataSourceName case.
                case "TableName":
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.TableName = DataLayer.TableName;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "ConnectionString":
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceType":
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.TypeName = DataLayer.DataSourceType;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                // There are three outcomes. Record name cleared while the target has a name: the
                // target is detached, and the second test then finds an empty name and does
                // nothing. Record name "Orders" with no target: a new target is built from all six
                // record fields. Both present: the target is renamed in place and redrawn.
                case "DataSourceName":
                    if (TargetDataSource != null && string.IsNullOrEmpty(DataLayer.DataSourceName) && !string.IsNullOrEmpty(TargetDataSource.Name))
                        TargetDataSource = null;
                    if (TargetDataSource == null && !string.IsNullOrEmpty(DataLayer.DataSourceName))
                    {
                        // This local shares the property's name and hides it within this block.
                        // The this-qualified assignment below is what sets the property.
                        TargetDataSource TargetDataSource = new TargetDataSource();
                        TargetDataSource.BindingName = DataLayer.BindingName;
                        TargetDataSource.TableName = DataLayer.TableName;
                        TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        TargetDataSource.TypeName = DataLayer.DataSourceType;
                        TargetDataSource.SQLCode = DataLayer.SQLCode;
                        TargetDataSource.Name = DataLayer.DataSourceName;
                        this.TargetDataSource = TargetDataSource;
                    }
                    else
                    {
                        if (TargetDataSource != null)
                        {
                            TargetDataSource.Name = DataLayer.DataSourceName;
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                    }
                    break;
                case "BindingName":
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.BindingName = DataLayer.BindingName;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "SQLCode":
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.SQLCode = DataLayer.SQLCode;
                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "FillDataValid":
                    FillDataValid = DataLayer.FillDataValid;
                    break;
                case "DataFormat":
                    DataFormat = DataLayer.DataFormat;
                    break;
                case "FontColor":
                    // FromArgb takes the stored components in alpha, red, green, blue order,
                    // matching how the FontColor handler split them.
                    FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
                    break;
                case "Font":
                    Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
                    break;
                case "Text":
                    Text = DataLayer.Text;
                    break;
                case "AnchorPoint":
                    // Writes straight into ContainRectangle's fields, which raises none of the
                    // location or size events. That avoids echoing the value back to the record,
                    // and it is why a redraw is requested explicitly.
                    ContainRectangle.Origin.X = DataLayer.AnchorPoint.X;
                    ContainRectangle.Origin.Y = DataLayer.AnchorPoint.Y;
                    OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                case "Side0":
                    ContainRectangle.Side0.X = DataLayer.Side0.X;
                    ContainRectangle.Side0.Y = DataLayer.Side0.Y;
                    OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                case "Side1":
                    ContainRectangle.Side1.X = DataLayer.Side1.X;
                    ContainRectangle.Side1.Y = DataLayer.Side1.Y;
                    OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                case "IsSelected":
                    IsSelected = DataLayer.IsSelected;
                    OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                case "IsBackground":
                    IsBackground = DataLayer.IsBackground;
                    break;
                case "IsLocked":
                    IsLocked = DataLayer.IsLocked;
                    break;
                // Casts the stored ints back to the alignment enums, and the doubles to float
                // blanks, before assigning the whole format at once.
                case "TextAlignment":
                    AlignmentFormat AlignmentFormat = new AlignmentFormat();
                    AlignmentFormat.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    AlignmentFormat.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    AlignmentFormat.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    AlignmentFormat.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    TextFormat = AlignmentFormat;
                    break;
                case "OriginSize":
                    OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    break;
                // The old stream is closed before the new one is created from the record's bytes.
                // Image.FromStream throws ArgumentException when the bytes are not a readable
                // image. Null bytes clear the picture instead.
                case "Metafile":
                    if (DataLayer.Metafile != null)
                    {
                        if (streamMetafile != null)
                        {
                            streamMetafile.Close();
                        }
                        streamMetafile = new MemoryStream(DataLayer.Metafile);
                        Image = Image.FromStream(streamMetafile);
                    }
                    else
                    {
                        Image = null;
                    }
                    break;
                case "ProportionalZoom":
                    ProportionalZoom = DataLayer.ProportionalZoom;
                    break;
                case "PictureDataSourceType":
                    DataSourceType = DataLayer.PictureDataSourceType;
                    break;
            }
        }

        /// <summary>
        /// Returns a fresh record with default values. BuildDataLayer and the interface method both
        /// create records through it.
        /// </summary>
        public MetafileDataLayer NewDataLayer()
        {
            return new MetafileDataLayer();
        }

        /// <summary>
        /// Creates a record if none is attached, then overwrites it with the visual's full current
        /// state. The second null check covers a NewDataLayer that yields null. As in
        /// UpdateDataLayerDataSource, a missing target source clears the six connection fields to
        /// empty strings.
        /// </summary>
        public void BuildDataLayer()
        {
            if (DataLayer == null)
            {
                DataLayer = NewDataLayer();
            }
            if (DataLayer == null)
            {
                return;
            }
            DataLayer.FillDataValid = FillDataValid;
            DataLayer.DataFormat = DataFormat;

            if (TargetDataSource != null)
            {
                DataLayer.DataSourceName = TargetDataSource.Name;
                DataLayer.BindingName = TargetDataSource.BindingName;
                DataLayer.ConnectionString = TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = TargetDataSource.TypeName;
                DataLayer.TableName = this.TargetDataSource.TableName;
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
            DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
            DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
            DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
            DataLayer.IsSelected = IsSelected;
            DataLayer.OriginSize = new Fennerel.DataLayers.Size(OriginSize.Width, OriginSize.Height);
            DataLayer.TextAlignment = new Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);
            DataLayer.IsLocked = IsLocked;
            DataLayer.ProportionalZoom = ProportionalZoom;
            DataLayer.PictureDataSourceType = DataSourceType;
            DataLayer.AutoAdjectFontSize = AutoAdjectFontSize;
        }

        /// <summary>
        /// The reverse of BuildDataLayer: it fills the visual from the record, typically after a
        /// record has been attached. IsConstructing is held true so the ProportionalZoom handler
        /// ignores the values applied here. Any exception is reported in a message box and not
        /// rethrown.
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {
                IsConstructing = true;
                if (DataLayer != null)
                {
                    FillDataValid = DataLayer.FillDataValid;
                    DataFormat = DataLayer.DataFormat;
                    // Three stored data-source names are rewritten to replacement names by exact
                    // string comparison, before the target source is built from them.
                    if (DataLayer.DataSourceName == "己卖出的定贝")//这个是为了兼容老版本的语法错误问题
                    {
                        DataLayer.DataSourceName = "已卖出的宝贝";
                    }
                    if (DataLayer.DataSourceName == "己卖出的宝贝")//这个是为了兼容老版本的语法错误问题
                    {
                        DataLayer.DataSourceName = "已卖出的宝贝";
                    }
                    if (DataLayer.DataSourceName == "己卖出宝贝明细")//这个是为了兼容老版本的语法错误问题
                    {
                        DataLayer.DataSourceName = "已卖出宝贝明细";
                    }
                    // With no target, one is created only when the record names a source. An
                    // existing target is overwritten field by field instead of being replaced, so
                    // its DataSourceChanged subscription stays as it is.
                    if (TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
                        {
                            TargetDataSource TargetDataSource = new TargetDataSource();
                            TargetDataSource.BindingName = DataLayer.BindingName;
                            TargetDataSource.TableName = DataLayer.TableName;
                            TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                            TargetDataSource.TypeName = DataLayer.DataSourceType;
                            TargetDataSource.SQLCode = DataLayer.SQLCode;
                            TargetDataSource.Name = DataLayer.DataSourceName;
                            this.TargetDataSource = TargetDataSource;
                        }
                    }
                    else
                    {
                        TargetDataSource.BindingName = DataLayer.BindingName;
                        TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        TargetDataSource.TypeName = DataLayer.DataSourceType;
                        TargetDataSource.TableName = this.DataLayer.TableName;
                        TargetDataSource.SQLCode = DataLayer.SQLCode;
                        TargetDataSource.Name = DataLayer.DataSourceName;
                    }
                    Text = DataLayer.Text;
                    FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
                    Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
                    // Reads the bytes through the Metafile property, which returns the record's
                    // bytes. Null leaves the current Image untouched, unlike the Metafile case in
                    // NewObject_PropertyReplaced, which clears it.
                    if (Metafile != null)
                    {
                        if (streamMetafile != null)
                        {
                            streamMetafile.Close();
                        }
                        streamMetafile = new MemoryStream(Metafile);
                        Image = Image.FromStream(streamMetafile);
                    }
                    // Geometry is written directly to ContainRectangle's fields, so no location,
                    // size or angle handler sends it back to the record.
                    ContainRectangle.Origin.X = DataLayer.AnchorPoint.X;
                    ContainRectangle.Origin.Y = DataLayer.AnchorPoint.Y;
                    ContainRectangle.Side0.X = DataLayer.Side0.X;
                    ContainRectangle.Side0.Y = DataLayer.Side0.Y;
                    ContainRectangle.Side1.X = DataLayer.Side1.X;
                    ContainRectangle.Side1.Y = DataLayer.Side1.Y;
                    IsSelected = DataLayer.IsSelected;
                    IsBackground = DataLayer.IsBackground;
                    IsLocked = DataLayer.IsLocked;
                    Fennerel.Forms.Drawing.AlignmentFormat AlignmentFormat = new Fennerel.Forms.Drawing.AlignmentFormat();
                    AlignmentFormat.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                    AlignmentFormat.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                    AlignmentFormat.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                    AlignmentFormat.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                    TextFormat = AlignmentFormat;
                    OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    Precision = this.DataLayer.Precision;
                    DataSourceType = this.DataLayer.PictureDataSourceType;
                    AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                    // Sets the inner value rather than ProportionalZoom, so
                    // MetafileWorkLayer_ProportionalZoomChanged does not rewrite the record's sides
                    // during loading.
                    InnerProportionalZoom = this.DataLayer.ProportionalZoom;
                }
                IsConstructing = false;
            }
            catch (Exception exc)
            {
                // The visual keeps whatever properties were applied before the exception was
                // thrown.
                MessageBox.Show(exc.Message);
            }
        }
        #endregion

        #region IWorkLayer 成员

        /// <summary>
        /// The setter uses an as-cast, so a record of any other type sets the record to null. That
        /// unhooks the current one and raises DataLayerReplaced.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                this.DataLayer = value as MetafileDataLayer;
            }
        }

        /// <summary>
        /// Raised by OnDataLayerReplaced with the old and new records typed as IDataLayer.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        IDataLayer IWorkLayer.NewDataLayer()
        {
            return NewDataLayer();
        }

        #endregion

        /// <summary>
        /// Set only by ConstructWorkLayer. It is read by the ProportionalZoom handler to skip
        /// writing back while loading.
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get;
            private set;
        }

        [Browsable(false)]
        [System.Reflection.Obfuscation(Exclude = true)] //不进行混淆化
        public string StartPath
        {
            // Reading this property has side effects: it creates the Material folder and the
            // subfolder if either is missing. A record StartPath of "Logos" returns the startup
            // folder plus \Material\Logos. Null is returned when there is no record or its
            // StartPath is empty.
            get
            {
                if (!materialDirectory.Exists)
                {
                    materialDirectory.Create();
                }
                if (DataLayer != null && !string.IsNullOrEmpty(DataLayer.StartPath))
                {
                    string fullPath = materialDirectory.FullName + @"\" + DataLayer.StartPath;
                    if (!Directory.Exists(fullPath))
                    {
                        Directory.CreateDirectory(fullPath);
                    }
                    return fullPath;
                }
                return null;
            }
            // Stores the value as given, as a path relative to the Material folder. The getter
            // then returns the joined full path, so reading back does not return the value that
            // was set.
            set
            {
                if (DataLayer != null)
                {
                    DataLayer.StartPath = value;
                }
            }
        }

        [Browsable(false)]
        [System.Reflection.Obfuscation(Exclude = true)] //不进行混淆化
        public string ImageFilter
        {
            // Passes straight through to the record and yields null when no record is attached.
            // BrowseImageFile uses it as the dialog filter.
            get
            {
                if (this.DataLayer != null)
                {
                    return DataLayer.ImageFilter;
                }
                return null;
            }
            set
            {
                if (DataLayer != null)
                {
                    DataLayer.ImageFilter = value;
                }
            }
        }

        /// <summary>
        /// Redeclares the base Image only to attach these attributes; both accessors delegate to
        /// the base. Code that reaches the element through a base-class reference sees the base
        /// property without them.
        /// </summary>
        [Browsable(false)]
        [System.Reflection.Obfuscation(Exclude = true)] //不进行混淆化
        [TypeConverter(typeof(PictureConverter))]
        public new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }

        /// <summary>
        /// With no StartPath, the dialog opens in the user's Pictures folder. FilterIndex 1 selects
        /// the first entry of the filter string, since the index is one-based.
        /// </summary>
        public void BrowseImageFile()
        {
            if (string.IsNullOrEmpty(StartPath))
            {
                openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            }
            else
            {
                openFileDialog.InitialDirectory = StartPath;
            }
            openFileDialog.Filter = ImageFilter;
            openFileDialog.FilterIndex = 1;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Reads the chosen file into a buffer sized to its length and assigns it to
                // Metafile. That writes the record, and the displayed picture updates through the
                // Metafile case of NewObject_PropertyReplaced when the record reports the change.
                using (FileStream fs = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read))
                {
                    byte[] contents = new byte[fs.Length];
                    fs.Read(contents, 0, (int)fs.Length);
                    Metafile = contents;
                }
            }
        }

        /// <summary>
        /// The picture bytes live only on the record. The getter returns the record's array and
        /// yields null when there is no record.
        /// </summary>
        [Editor(typeof(MetafileUITypeEditor), typeof(UITypeEditor))]
        [System.Reflection.Obfuscation(Exclude = true)] //不进行混淆化
        [TypeConverter(typeof(PictureConverter))]
        [Comment.DisplayNameByCulture("MetafileWorkLayer_Metafile_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Comment.DescriptionByCulture("MetafileWorkLayer_Metafile_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Comment.CategoryByCulture("Category_Operation", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        public byte[] Metafile
        {
            get
            {
                if (DataLayer != null)
                {
                    return DataLayer.Metafile;
                }
                return null;
            }
            // Stores the new bytes and the current side vectors as one undo step labelled
            // MetafileWorkLayer_SetImage. This keeps the record's sides matching the visual at the
            // moment the picture changes.
            set
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.MetafileWorkLayer_SetImage));
                if (DataLayer != null)
                {
                    DataLayer.Metafile = value;
                }
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.MetafileWorkLayer_SetImage));
            }
        }

        /// <summary>
        /// Editing the element's content opens the file browser to pick a new picture.
        /// </summary>
        protected override void EditContentMethod()
        {
            BrowseImageFile();
        }
    }
}
