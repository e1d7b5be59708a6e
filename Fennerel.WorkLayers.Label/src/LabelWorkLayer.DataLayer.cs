/*
 * Keeps a label work layer in step with its label data layer. ConstructWorkLayer copies page,
 * paper, data source, background and join settings from the data layer and builds one child work
 * layer per element data layer. After that, events on the data layer drive incremental updates:
 * property changes are copied one by one, element additions, insertions and removals add or drop
 * child views, and join item changes are mirrored into JoinItems. Assigning DataLayer moves every
 * event subscription from the old data layer to the new one but builds nothing, so callers assign
 * it and then call ConstructWorkLayer. Copy and Cut put selected elements on the clipboard as
 * text, cloned data layers and a rendered image, which GetElementsFromDataObject turns back into
 * views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Fennerel.Visual;
namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标签工作层
    /// </summary>
    public partial class LabelWorkLayer : Visual.VisualContainer, IWorkLayer<DataLayers.Lable.LableDataLayer>, IWorkLayer
    {
        /// <summary>
        /// 构造工作层到数据层
        /// </summary>
        public void ConstructWorkLayer()
        {
            // Without a data layer there is nothing to copy from, so the work layer is left
            // exactly as it is.
            if (DataLayer == null)
                return;

            // IsConstructing stays true until the very end, and autoViewMode stays off until the
            // elements, origin and background have been applied.
            IsConstructing = true;
            autoViewMode = false;

            VerticalAmount = DataLayer.VerticalAmount;
            VerInterspace = DataLayer.VerInterspace;
            // A new PaperSize is built from the stored paper type and then given the stored width
            // and height (cast to float), paper name and printer name, so the work layer does not
            // share the data layer's paper object.
            Forms.Drawing.PaperSize paperSize = new Forms.Drawing.PaperSize(DataLayer.PaperSize.Type);
            paperSize.Width = (float)DataLayer.PaperSize.Width;
            paperSize.Height = (float)DataLayer.PaperSize.Height;
            paperSize.PaperName = DataLayer.PaperSize.Name;
            paperSize.PrinterName = DataLayer.PaperSize.PrinterName;
            PaperSize = paperSize;
            // The stored margins are passed in left, right, top, bottom order to build a new
            // LengthMargins.
            Margins = new Measurement.LengthMargins(DataLayer.Margins.Left, DataLayer.Margins.Right, DataLayer.Margins.Top, DataLayer.Margins.Bottom);
            Landscape = DataLayer.Landscape;
            IsRoundLable = DataLayer.IsRoundLable;
            HorizontalAmount = DataLayer.HorizontalAmount;
            HorInterspace = DataLayer.HorInterspace;
            Width = DataLayer.Width;
            Height = DataLayer.Height;
            LabelAmount = DataLayer.LableAmount;
            // These checks rewrite a few exact DataSourceName and MainDataSource values to fixed
            // replacements on the data layer itself, before they are copied into PrintDataSource
            // and MainDataSource below; any other value passes through unchanged.
            if (DataLayer.DataSourceName == "己卖出的定贝")
                DataLayer.DataSourceName = "已卖出的宝贝";

            if (DataLayer.DataSourceName == "己卖出的宝贝")
                DataLayer.DataSourceName = "已卖出的宝贝";

            if (DataLayer.DataSourceName == "己卖出宝贝明细")
                DataLayer.DataSourceName = "已卖出宝贝明细";

            if (DataLayer.MainDataSource == "己卖出的宝贝")
                DataLayer.MainDataSource = "已卖出的宝贝";

            if (DataLayer.MainDataSource == "己卖出宝贝明细")
                DataLayer.MainDataSource = "已卖出宝贝明细";



            // PrintDataSource is replaced only when a name is present; with a null or empty name
            // the existing PrintDataSource is kept unchanged.
            if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
            {
                Fennerel.Data.TargetDataSource targetDataSource = new Fennerel.Data.TargetDataSource();
                targetDataSource.BindingName = DataLayer.BindingName;
                targetDataSource.TableName = DataLayer.TableName;
                targetDataSource.ConnectionString = DataLayer.ConnectionString;
                targetDataSource.TypeName = DataLayer.DataSourceType;
                targetDataSource.SQLCode = DataLayer.SQLCode;
                targetDataSource.Name = DataLayer.DataSourceName;
                PrintDataSource = targetDataSource;
            }

            MainDataSource = DataLayer.MainDataSource;
            BackgroundNotPrint = DataLayer.BackgroundNotPrint;
            // The child list is rebuilt from scratch: each element data layer becomes one view,
            // unless a view already holds that same data layer object, and IDs with no matching
            // work layer type give null and are skipped.
            ElementsList.Clear();
            foreach (var element in DataLayer.Elements)
            {
                if (!ContainElementDataLayer(element))
                {
                    IWorkLayer worklayer = DataLayerToWorkLayer(element);
                    Visual.ActiveElement view = worklayer as Visual.ActiveElement;
                    if (view != null)
                    {
                        // The child must have its data layer before ConstructWorkLayer runs,
                        // because construction reads every setting from it.
                        worklayer.DataLayer = element;
                        worklayer.ConstructWorkLayer();
                    }
                    if (view != null)
                        AddElement(view);
                }
            }
            // The origin is computed only after all children have been added, so it sees the full
            // element set.
            OriginLocation = CalculateOriginLocation();

            BackgroundMetafile = DataLayer.BackgroundMetafile;
            BackgroundColor = System.Drawing.Color.FromArgb((int)DataLayer.BackgroundColor.A, (int)DataLayer.BackgroundColor.R, (int)DataLayer.BackgroundColor.G, (int)DataLayer.BackgroundColor.B);
            // autoViewMode is switched back on here, so the grayscale, correction and resolution
            // settings below are applied with it enabled.
            autoViewMode = true;

            IsGray = DataLayer.IsGray;
            VCorrect = DataLayer.VCorrect;
            HCorrect = DataLayer.HCorrect;
            Resolution = DataLayer.Resolution;

            // Join items are appended without clearing JoinItems first; whether an existing entry
            // counts as a duplicate depends on how Data.JoinItem compares, because each check uses
            // a newly built item.
            foreach (DataLayers.JoinItem joinItem in DataLayer.JoinItems)
            {
                Fennerel.Data.JoinItem myjoinItem = new Fennerel.Data.JoinItem(joinItem.LeftName, joinItem.LeftItemName, joinItem.RightName, joinItem.RightItemName);
                if (!JoinItems.Contains(myjoinItem))
                    JoinItems.Add(myjoinItem);
            }

            // Construction ends here; IsConstructing lets other code tell these bulk assignments
            // apart from user edits.
            IsConstructing = false;
        }


        /// <summary>
        /// 得到与工作层关联的数据层（标签数据层）
        /// </summary>
        [Browsable(false)]
        public DataLayers.Lable.LableDataLayer DataLayer
        {
            get
            {
                return _DataLayer;
            }
            // Work happens only when a different reference is assigned. The event args capture the
            // old and new objects before the field changes, and the DataSerializing handler is
            // moved so only the current data layer stays subscribed.
            set
            {
                if (_DataLayer != value)
                {
                    ObjectReplaceEventArgs<DataLayers.Lable.LableDataLayer> arg = new ObjectReplaceEventArgs<DataLayers.Lable.LableDataLayer>(_DataLayer, value);
                    if (_DataLayer != null)
                        _DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
                    _DataLayer = value;
                    if (_DataLayer != null)
                        _DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);
                    OnDataLayerReplaced(arg);
                }
            }
        }

        /// <summary>
        /// Raises DataLayerReplaced with the objects widened to IDataLayer, then moves the
        /// property, element and join item handlers from the old data layer to the new one, so that
        /// only the current data layer feeds updates into this view.
        /// </summary>
        void OnDataLayerReplaced(ObjectReplaceEventArgs<DataLayers.Lable.LableDataLayer> e)
        {
            if (DataLayerReplaced != null)
                DataLayerReplaced(this, new ObjectReplaceEventArgs<DataLayers.IDataLayer>(e.OldObject, e.NewObject));

            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
                e.OldObject.Elements.Added -= new EventHandler<AddObjectEventArgs<DataLayers.IDataLayer>>(Elements_AddedChild);
                e.OldObject.Elements.Inserted -= new EventHandler<InsertObjectEventArgs<DataLayers.IDataLayer>>(Elements_Inserted);
                e.OldObject.Elements.Removed -= new EventHandler<Fennerel.InsertObjectEventArgs<DataLayers.IDataLayer>>(Elements_RemovedChild);
                e.OldObject.JoinItems.Added -= new EventHandler<AddObjectEventArgs<DataLayers.JoinItem>>(JoinItems_Added);
                e.OldObject.JoinItems.Removed -= new EventHandler<InsertObjectEventArgs<DataLayers.JoinItem>>(JoinItems_Removed);
            }
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
                e.NewObject.Elements.Added += new EventHandler<AddObjectEventArgs<DataLayers.IDataLayer>>(Elements_AddedChild);
                e.NewObject.Elements.Inserted += new EventHandler<InsertObjectEventArgs<DataLayers.IDataLayer>>(Elements_Inserted);
                e.NewObject.Elements.Removed += new EventHandler<Fennerel.InsertObjectEventArgs<DataLayers.IDataLayer>>(Elements_RemovedChild);
                e.NewObject.JoinItems.Added += new EventHandler<AddObjectEventArgs<DataLayers.JoinItem>>(JoinItems_Added);
                e.NewObject.JoinItems.Removed += new EventHandler<InsertObjectEventArgs<DataLayers.JoinItem>>(JoinItems_Removed);
            }
        }

        /// <summary>
        /// Removes the mirrored join item built from the removed one; if no equal item is found,
        /// JoinItems is left unchanged.
        /// </summary>
        void JoinItems_Removed(object sender, InsertObjectEventArgs<DataLayers.JoinItem> e)
        {
            if (JoinItems != null)
            {
                Fennerel.Data.JoinItem myjoinItem = new Fennerel.Data.JoinItem(e.Object.LeftName, e.Object.LeftItemName, e.Object.RightName, e.Object.RightItemName);
                if (JoinItems.Contains(myjoinItem))
                    JoinItems.Remove(myjoinItem);
            }
        }

        /// <summary>
        /// Mirrors an added join item, skipping it when an equal item is already in JoinItems, as
        /// ConstructWorkLayer does.
        /// </summary>
        void JoinItems_Added(object sender, AddObjectEventArgs<DataLayers.JoinItem> e)
        {
            if (JoinItems != null)
            {
                Fennerel.Data.JoinItem myjoinItem = new Fennerel.Data.JoinItem(e.Object.LeftName, e.Object.LeftItemName, e.Object.RightName, e.Object.RightItemName);
                if (!JoinItems.Contains(myjoinItem))
                    JoinItems.Add(myjoinItem);
            }
        }
        /// <summary>
        /// Inserts the new view at the same index the data layer reports, so the child order
        /// follows the data layer's element order as long as both lists stay aligned; a data layer
        /// already shown is ignored.
        /// </summary>
        void Elements_Inserted(object sender, InsertObjectEventArgs<DataLayers.IDataLayer> e)
        {
            if (!ContainElementDataLayer(e.Object))
            {
                IWorkLayer worklayer = DataLayerToWorkLayer(e.Object);
                Visual.ActiveElement view = worklayer as Visual.ActiveElement;
                if (view != null)
                {
                    worklayer.DataLayer = e.Object;
                    worklayer.ConstructWorkLayer();
                }
                if (view != null)
                {
                    InsertElement(e.Index, view);
                }
            }
        }

        /// <summary>
        /// Walks backwards so that removing an entry does not shift the indexes still to be
        /// visited; every view whose data layer is the removed object is dropped, not only the
        /// first.
        /// </summary>
        void Elements_RemovedChild(object sender, InsertObjectEventArgs<DataLayers.IDataLayer> e)
        {
            for (int i = Elements.Count - 1; i >= 0; i--)
            {
                IWorkLayer worklayer = Elements[i] as IWorkLayer;
                if (worklayer != null && worklayer.DataLayer == e.Object)
                {
                    RemoveElement(Elements[i]);
                }
            }
        }

        /// <summary>
        /// Appends a view for a newly added element data layer at the end, skipping data layers
        /// that are already shown or whose ID maps to no work layer.
        /// </summary>
        void Elements_AddedChild(object sender, AddObjectEventArgs<DataLayers.IDataLayer> e)
        {
            if (!ContainElementDataLayer(e.Object))
            {
                IWorkLayer worklayer = DataLayerToWorkLayer(e.Object);
                Visual.ActiveElement view = worklayer as Visual.ActiveElement;
                if (view != null)
                {
                    worklayer.DataLayer = e.Object;
                    worklayer.ConstructWorkLayer();
                }
                if (view != null)
                    AddElement(view);
            }
        }

        /// <summary>
        /// Maps an element data layer's ID string to a new, empty work layer of the matching type.
        /// IDs not listed return null, and callers drop those elements; the caller still has to
        /// assign the data layer and call ConstructWorkLayer.
        /// </summary>
        static IWorkLayer DataLayerToWorkLayer(DataLayers.IDataLayer e)
        {
            IWorkLayer worklayer = null;
            switch (e.ID)
            {
                case "Circle":
                    if (e != null)
                        worklayer = new CircleWorkLayer();
                    break;
                case "Text":
                    if (e != null)
                        worklayer = new TextWorkLayer();
                    break;
                case "TextLine":
                    if (e != null)
                        worklayer = new TextLineWorkLayer();
                    break;
                case "Ellipse":
                    if (e != null)
                        worklayer = new EllipseWorkLayer();
                    break;
                case "Diamond":
                    if (e != null)
                        worklayer = new DiamondWorkLayer();
                    break;
                case "EquilateralTriangle":
                    if (e != null)
                        worklayer = new EquilateralTriangleWorkLayer();
                    break;
                case "IsocelesTriangle":
                    if (e != null)
                        worklayer = new IsocelesTriangleWorkLayer();
                    break;
                case "Picture":
                    if (e != null)
                        worklayer = new PictureWorkLayer();
                    break;
                case "Metafile":
                    if (e != null)
                        worklayer = new MetafileWorkLayer();
                    break;
                case "Polyline":
                    if (e != null)
                        worklayer = new PolylineWorkLayer();
                    break;
                case "Rectangle":
                    if (e != null)
                        worklayer = new RectangleWorkLayer();
                    break;
                case "RightAngledTriangle":
                    if (e != null)
                        worklayer = new RightAngledTriangleWorkLayer();
                    break;
                case "AutoText":
                    if (e != null)
                        worklayer = new AutoTextWorkLayer();
                    break;
                case "Polygon":
                    if (e != null)
                        worklayer = new PolygonWorkLayer();
                    break;
                case "TextLinks":
                    if (e != null)
                        worklayer = new TextLinksWorkLayer();
                    break;
                case "Barcode":
                    if (e != null)
                        worklayer = new BarcodeWorkLayer();
                    break;
                case "Section":
                    if (e != null)
                        worklayer = new SectionWorkLayer();
                    break;
                case "Curve":
                    if (e != null)
                        worklayer = new CurveWorkLayer();
                    break;
                case "QRCode":
                    if (e != null)
                        worklayer = new QRCodeWorkLayer();
                    break;
                case "DataMatrix":
                    if (e != null)
                        worklayer = new DataMatrixWorkLayer();
                    break;
                case "PDF417":
                    if (e != null)
                        worklayer = new Pdf417WorkLayer();
                    break;
                case "DetailContainer":
                    if (e != null)
                        worklayer = new DetailWorkLayer();
                    break;
                default:
                    break;
            }
            return worklayer;
        }

        /// <summary>
        /// Both sides are typed as the IDataLayer interface, so == compares references: two
        /// distinct but equal data layers are treated as different. The scan is linear over
        /// Elements.
        /// </summary>
        bool ContainElementDataLayer(DataLayers.IDataLayer data)
        {
            foreach (Visual.ActiveElement element in Elements)
            {
                IWorkLayer worklayer = element as IWorkLayer;
                if (worklayer != null && worklayer.DataLayer == data)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Copies a single changed data layer property into the matching work layer property by
        /// name; names not listed are ignored.
        /// </summary>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (DataLayer == null)
                return;

            switch (e.PropertyName)
            {
                case "Width":
                    Width = DataLayer.Width;
                    break;
                case "Height":
                    Height = DataLayer.Height;
                    break;
                case "HorizontalAmount":
                    HorizontalAmount = DataLayer.HorizontalAmount;
                    break;
                case "VerticalAmount":
                    VerticalAmount = DataLayer.VerticalAmount;
                    break;
                case "HorInterspace":
                    HorInterspace = DataLayer.HorInterspace;
                    break;
                case "VerInterspace":
                    VerInterspace = DataLayer.VerInterspace;
                    break;
                case "Landscape":
                    Landscape = DataLayer.Landscape;
                    break;
                case "Margins":
                    Margins = new Measurement.LengthMargins(DataLayer.Margins.Left, DataLayer.Margins.Right, DataLayer.Margins.Top, DataLayer.Margins.Bottom);
                    break;
                case "PaperSize":
                    Forms.Drawing.PaperSize paperSize = new Forms.Drawing.PaperSize(DataLayer.PaperSize.Type);
                    paperSize.Width = (float)DataLayer.PaperSize.Width;
                    paperSize.Height = (float)DataLayer.PaperSize.Height;
                    paperSize.PaperName = DataLayer.PaperSize.Name;
                    paperSize.PrinterName = DataLayer.PaperSize.PrinterName;
                    PaperSize = paperSize;
                    break;
                // autoViewMode is turned off around the label count change, in the same way as
                // during construction.
                case "LableAmount":
                    autoViewMode = false;
                    LabelAmount = DataLayer.LableAmount;
                    autoViewMode = true;
                    break;
                case "IsRoundLable":
                    IsRoundLable = DataLayer.IsRoundLable;
                    break;
                // These four properties have no counterpart on the work layer, so a change only
                // triggers a full redraw, which reads them from the data layer.
                case "LableShap":
                    OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, true));
                    break;
                case "SideLineType":
                    OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, true));
                    break;
                case "FilletRadius":
                    OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, true));
                    break;
                case "ArrangeDirection":
                    OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, true));
                    break;
                // Renames the existing print data source and redraws; when there is none yet and
                // the new name is not empty, a data source is built from all current source
                // settings.
                case "DataSourceName":
                    if (PrintDataSource != null)
                    {
                        PrintDataSource.Name = DataLayer.DataSourceName;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    else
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
                            PrintDataSource = targetDataSource;
                        }
                    }
                    break;
                // This and the other source settings below are ignored while PrintDataSource is
                // null; for example, a TableName set before any name still takes effect, because
                // the later DataSourceName change builds the source from the current values.
                case "BindingName":
                    if (PrintDataSource != null)
                    {
                        PrintDataSource.BindingName = DataLayer.BindingName;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "TableName":
                    if (PrintDataSource != null)
                    {
                        PrintDataSource.TableName = DataLayer.TableName;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "ConnectionString":
                    if (PrintDataSource != null)
                    {
                        PrintDataSource.ConnectionString = DataLayer.ConnectionString;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceType":
                    if (PrintDataSource != null)
                    {
                        PrintDataSource.TypeName = DataLayer.DataSourceType;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "SQLCode":
                    if (PrintDataSource != null)
                    {
                        PrintDataSource.SQLCode = DataLayer.SQLCode;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "MainDataSource":
                    MainDataSource = DataLayer.MainDataSource;
                    break;
                case "BackgroundNotPrint":
                    BackgroundNotPrint = DataLayer.BackgroundNotPrint;
                    break;
                case "BackgroundMetafile":
                    BackgroundMetafile = DataLayer.BackgroundMetafile;
                    break;
                case "BackgroundColor":
                    BackgroundColor = System.Drawing.Color.FromArgb((int)DataLayer.BackgroundColor.A, (int)DataLayer.BackgroundColor.R, (int)DataLayer.BackgroundColor.G, (int)DataLayer.BackgroundColor.B);
                    break;
                case "IsGray":
                    IsGray = DataLayer.IsGray;
                    break;
                case "VCorrect":
                    VCorrect = DataLayer.VCorrect;
                    break;
                case "HCorrect":
                    HCorrect = DataLayer.HCorrect;
                    break;
                case "Resolution":
                    Resolution = DataLayer.Resolution;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Raised after each change of the DataLayer reference, carrying the old and new data
        /// layer.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<DataLayers.IDataLayer>> DataLayerReplaced = null;

        /// <summary>
        /// 新建一个新的关联数据层（标签数据层）
        /// </summary>
        /// <returns></returns>
        public DataLayers.Lable.LableDataLayer NewDataLayer()
        {
            return new DataLayers.Lable.LableDataLayer();
        }

        /// <summary>
        /// The as-cast turns a data layer of any other type into null, which detaches the current
        /// data layer.
        /// </summary>
        DataLayers.IDataLayer IWorkLayer.DataLayer
        {
            get { return this.DataLayer; }
            set { this.DataLayer = value as DataLayers.Lable.LableDataLayer; }
        }

        DataLayers.IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        }


        /// <summary>
        /// 获取当前工作层是在构造元素中
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get
            {
                return _IsConstructing;
            }
            // Only ConstructWorkLayer sets this flag, so outside code can read it but not change
            // it.
            private set
            {
                _IsConstructing = value;
            }
        }

        /// <summary>
        /// Packs the given elements into a clipboard object in three formats: tab-separated text
        /// from each element's ToString, a list of cloned data layers, and a bitmap of the area
        /// they cover.
        /// </summary>
        protected System.Windows.Forms.IDataObject SetElementsToDataObject(IEnumerable<ActiveElement> es)
        {
            System.Windows.Forms.DataObject result = new System.Windows.Forms.DataObject();
            // A tab follows each text once the text so far is non-empty, and trailing tabs are
            // trimmed at the end; for example, "A" and "B" give "A\tB\t", which becomes "A\tB".
            // When all texts are empty, no text is set.
            string elementsText = "";
            foreach (var e in es)
            {
                var t = ((Fennerel.Visual.ActiveElement)e).ToString();
                elementsText += t;
                if (elementsText.Length >= 1)
                    elementsText += "\t";
            }
            char[] trimChar = { '\t' };
            if (elementsText.Length >= 1)
            {
                elementsText = elementsText.TrimEnd(trimChar);
                result.SetText(elementsText);
            }

            // Clones are stored so that later edits to the live data layers do not change what
            // sits on the clipboard.
            var list = new List<DataLayers.IDataLayer>();
            System.Drawing.RectangleF totalRegion = new System.Drawing.RectangleF();

            foreach (var e in es)
            {
                var wl = e as IWorkLayer;
                if (wl != null)
                {
                    var t = wl.DataLayer.Clone() as DataLayers.IDataLayer;
                    if (t != null)
                        list.Add(t);
                }
                // RectangleF.IsEmpty is true when the width or height is not positive, so a
                // zero-sized first region is replaced by the next one rather than joined to it.
                if (totalRegion.IsEmpty)
                    totalRegion = e.Region;
                else
                    totalRegion = System.Drawing.RectangleF.Union(totalRegion, e.Region);
            }

            if (list.Count >= 1)
                result.SetData(list);

            if (!totalRegion.IsEmpty)
            {
                // The bitmap is the union size scaled by 3.7 and truncated; for example, a 50 by
                // 30 union gives a 185 by 111 pixel image.
                System.Drawing.Bitmap bmp = new System.Drawing.Bitmap((int)(totalRegion.Width * 3.7f), (int)(totalRegion.Height * 3.7f));
                using (var gp = System.Drawing.Graphics.FromImage(bmp))
                {
                    // The container's graphics unit is applied and the origin is shifted by minus
                    // the union's top-left, so elements are drawn relative to the union's corner.
                    gp.PageUnit = GraphicsUnit;
                    gp.TranslateTransform(-totalRegion.X, -totalRegion.Y);
                    gp.Clear(BackgroundColor);
                    Forms.Drawing.DrawGraphics draw = new Fennerel.Forms.Drawing.DrawGraphics(gp, totalRegion);
                    // Marking the target as Image tells each element's Display that it is drawing
                    // into this bitmap.
                    draw.DrawTarget = Forms.Drawing.DrawTarget.Image;
                    foreach (var e in es)
                    {
                        e.Display(draw);
                    }
                }
                // The bitmap is handed to the data object and is not disposed here.
                result.SetImage(bmp);
            }
            return result;
        }

        /// <summary>
        /// Rebuilds detached views from a cloned data layer list; returns null when the object
        /// holds no such list, and drops entries whose ID maps to no work layer type. The views are
        /// not added to this container.
        /// </summary>
        protected IList<ActiveElement> GetElementsFromDataObject(System.Windows.Forms.IDataObject data)
        {
            var list = data.GetData(typeof(List<DataLayers.IDataLayer>)) as List<DataLayers.IDataLayer>;

            if (list != null)
            {
                List<ActiveElement> resultList = new List<ActiveElement>();
                foreach (var t in list)
                {
                    IWorkLayer worklayer = DataLayerToWorkLayer(t);
                    Visual.ActiveElement view = worklayer as Visual.ActiveElement;
                    if (view != null)
                    {
                        worklayer.DataLayer = t;
                        worklayer.ConstructWorkLayer();
                    }
                    if (view != null)
                        resultList.Add(view);
                }
                return resultList;
            }
            return null;
        }

        /// <summary>
        /// Does nothing while an element is being edited in place or when no data layer is
        /// attached.
        /// </summary>
        public void Cut()
        {
            if (InsideEditingElement != null && InsideEditingElement.IsInsideEditing)
                return;
            if (DataLayer == null)
                return;

            var dataObject = SetElementsToDataObject(SelectedElementsCollection);
            // Clipboard placement and removal run between HandUndoBegin and HandUndoEnd, so the
            // cut can be undone as one step; an empty selection does nothing.
            if (dataObject != null && SelectedElementsCollection.Count >= 1)
            {
                DataLayer.HandUndoBegin(new OperateInfo(WorkLayers.Label.Properties.Resources.VisualContainer_CutSelectedElements, Undo.UndoMode.baseon));
                System.Windows.Forms.Clipboard.SetDataObject(dataObject);
                // Unlike Copy, locked elements are not filtered out here, so they are placed on
                // the clipboard and removed as well.
                RemoveElements(SelectedElementsCollection);
                // The paste offset is reset to its base value, so the next paste starts from the
                // first offset again.
                pasteSize = new Fennerel.Measurement.LengthSize(offset, offset);
                // Paste is reported as available only when the clone list actually reached the
                // clipboard.
                if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(List<DataLayers.IDataLayer>)))
                {
                    OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Paste", true, OperateType.View)));
                }
                DataLayer.HandUndoEnd(new OperateInfo(WorkLayers.Label.Properties.Resources.VisualContainer_CutSelectedElements, Undo.UndoMode.baseon));
            }
        }

        /// <summary>
        /// Copies unlocked selected elements to the clipboard; it is blocked during in-place
        /// editing and when no data layer is attached.
        /// </summary>
        public void Copy()
        {
            if (InsideEditingElement != null && InsideEditingElement.IsInsideEditing)
                return;
            if (DataLayer == null)
                return;
            // A single selected detail container that has its own selection handles the copy
            // itself, so its inner elements are copied instead of the container.
            if (SelectedElementsCollection.Count == 1 && SelectedElementsCollection[0] is DetailWorkLayer)
            {
                DetailWorkLayer detail = (SelectedElementsCollection[0] as DetailWorkLayer);
                if (detail != null && detail.SelectedElements.Count >= 1)
                {
                    detail.Copy();
                    return;
                }
            }
            var list = new Visual.ElementCollection();
            foreach (var e in SelectedElementsCollection)
            {
                // Locked elements are left out; when every selected element is locked, nothing is
                // copied.
                if (!e.IsLocked)
                    list.Add(e);
            }
            if (list.Count >= 1)
            {
                var dataObject = SetElementsToDataObject(list);
                if (dataObject != null)
                {

                    // The copy is bracketed by HandUndoBegin and HandUndoEnd like Cut, though no
                    // element in the container changes.
                    DataLayer.HandUndoBegin(new OperateInfo(WorkLayers.Label.Properties.Resources.VisualContainer_CopySelectedElements, Undo.UndoMode.baseon));
                    System.Windows.Forms.Clipboard.SetDataObject(dataObject);
                    pasteSize = new Fennerel.Measurement.LengthSize(offset, offset);
                    if (System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(List<DataLayers.IDataLayer>)))
                    {
                        OnOperateStateChanged(new OperateEventArgs(new OperateInfo("Paste", true, OperateType.View)));
                    }
                    DataLayer.HandUndoEnd(new OperateInfo(WorkLayers.Label.Properties.Resources.VisualContainer_CopySelectedElements, Undo.UndoMode.baseon));
                }
            }
        }

    }
}
