/*
 * Provides the label design surface: a visual container whose children are label elements, worked
 * on either in Design mode (laying out elements) or in Fill mode (typing data into data-bound
 * elements). Mouse events reaching a child are filtered by the child's lock state and the current
 * mode before the base container sees them. A drag entering the surface turns either an element
 * payload or a newline-separated string key into a freshly built element with preset defaults,
 * optionally bound to a named data source. Printing rewinds data sources and moves to the first
 * record to print in PreparePrint, then restores positions in PostPrint. Add, insert and remove
 * hooks keep mouse and focus handlers attached only to current children, so Fill mode can open
 * input boxes as the pointer passes over elements.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.Data;
using Fennerel.Comment;
using Fennerel.Forms.Views;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Barcodes;
using Fennerel.WorkLayers.Label.Properties;
using System.Drawing;
using System.Reflection;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.ComponentModel;
using Fennerel.Forms;
using System.Windows.Forms;
using Fennerel.VectorGraphics;
using Fennerel.DataLayers.Lable;
using MouseEventArgs = Fennerel.Forms.Views.MouseEventArgs;
using MouseEventHandler = Fennerel.Forms.Views.MouseEventHandler;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标签编辑工作层
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    [Serializable]
    public partial class LabelWorkLayer : VisualContainer, IWorkLayer<LableDataLayer>
    {
        /// <summary>
        /// Backing field for Width in millimetres; it is changed only through the Width setter,
        /// which validates the value and raises the change notifications.
        /// </summary>
        [Obfuscation(Exclude = true)]
        private float _Width;
        [Obfuscation(Exclude = true)]
        private OperateMode _OperateMode;

        /// <summary>
        /// Reset to zero in PreparePrint at the start of every print run.
        /// </summary>
        private int currentPageCount;
        /// <summary>
        /// Set in PreparePrint from GetCurrentDataPostionPrintTimes, after the data sources have
        /// been moved to the first record to print.
        /// </summary>
        private int currentPrintCount;
        /// <summary>
        /// Holds DataIndex as it was before printing. PreparePrint saves it and PostPrint writes it
        /// back, but only on the branch that does not use SelectedDataSourceNumbers.
        /// </summary>
        private int oldindex;
        /// <summary>
        /// 获取或设置 宽度。单位为毫米
        /// </summary>
        [CategoryByCulture("Category_Size", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DisplayNameByCulture("LabelWorkLayer_Width_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DescriptionByCulture("LabelWorkLayer_Width_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Obfuscation(Exclude = true)]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        public float Width
        {
            get { return _Width; }
            set
            {
                // Negative values and values equal to the current width are ignored silently. For
                // example, setting -5 or setting 60 again when the width is already 60 leaves the
                // field unchanged and raises no event, so listeners hear only about real changes.
                if (_Width != value && value >= 0)
                {
                    _Width = value;
                    // Passes null rather than EventArgs.Empty, so WidthChanged handlers must
                    // accept a null event argument.
                    OnWidthChanged(null);
                }
            }
        }

        /// <summary>
        /// Read together with Width by GetAlignmentRectangle to size the design area.
        /// </summary>
        [Obfuscation(Exclude = true)]
        private float _Height;

        [Obfuscation(Exclude = true)]
        private int _HorizontalAmount;
        [Obfuscation(Exclude = true)]
        private int _VerticalAmount;
        [Obfuscation(Exclude = true)]
        private float _HorInterspace;
        [Obfuscation(Exclude = true)]
        private float _VerInterspace;
        private int _LableAmount;
        [Obfuscation(Exclude = true)]
        private LabelConfig _CurrentSmallLable;
        [Obfuscation(Exclude = true)]
        private LabelConfig _LabelConfig;

        /// <summary>
        /// Reset to 0 each time a drag entering the surface builds a new element from a string key.
        /// </summary>
        private int curDragElementIndex;
        private int totalLabelCount;

        [Browsable(false)]
        public OperateMode OperateMode
        {
            get { return _OperateMode; }
            set
            {
                // Assigning the current mode again does nothing, so neither event fires twice for
                // the same mode.
                if (_OperateMode != value)
                {
                    _OperateMode = value;
                    // The event is raised before the selection is cleared, so OperateModeChanged
                    // handlers still see the elements that were selected in Design mode.
                    OnOperateModeChanged(new EventArgs());
                    if (_OperateMode == OperateMode.Fill)
                    {
                        // Entering Fill mode drops every selection, so no element stays selected
                        // while data is being typed in.
                        ClearSelectedElements();
                    }
                }
            }
        }
        /// <summary>
        /// 返回需要编辑属性的对象
        /// </summary>
        [Browsable(false)]
        public override object[] PropertyEditingObjects
        {
            get
            {
                // In PageSet view the property grid edits the layer itself, for example Width and
                // the other page settings, instead of the selected elements that the base class
                // would return.
                if (ViewMode == ViewMode.PageSet)
                {
                    return new object[] { this };
                }
                return base.PropertyEditingObjects;
            }
        }
        /// <summary>
        /// The class is [Serializable]; marking the event's backing field NonSerialized keeps
        /// subscribed handlers and their target objects out of the serialized layer.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler OperateModeChanged;
        protected virtual void OnOperateModeChanged(EventArgs e)
        {
            if (OperateModeChanged != null)
            {
                OperateModeChanged(this, e);
            }
            // info stays null for any mode value other than Design or Fill, and the state-change
            // notification is then raised with a null OperateInfo.
            OperateInfo info = null;
            switch (OperateMode)
            {
                case OperateMode.Design:
                    info = new OperateInfo("OperateMode", OperateMode.Design.ToString(), OperateType.BeginOrEnd);
                    break;
                case OperateMode.Fill:
                    info = new OperateInfo("OperateMode", OperateMode.Fill.ToString(), OperateType.BeginOrEnd);
                    break;
            }
            // The generic state notification always follows the specific OperateModeChanged event,
            // so listeners of both see them in that order.
            OnOperateStateChanged(new OperateEventArgs(info));
        }

        /// <summary>
        /// 获取或设置 页面查看模式
        /// </summary>
        [Obfuscation(Exclude = true)]
        private ViewMode _ViewMode;
        [Obfuscation(Exclude = true)]
        private bool _IsRoundLable;

        /// <summary>
        /// Not serialized, for the same reason as OperateModeChanged.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler WidthChanged;
        protected virtual void OnWidthChanged(EventArgs e)
        {
            if (WidthChanged != null)
            {
                WidthChanged(this, e);
            }
            // A width change also changes the alignment rectangle, so alignment listeners are
            // notified before the repaint is requested.
            OnAlignmentRectangleChanged(EventArgs.Empty);
            // Asks for a refresh of the whole region of this layer, because a new width can move
            // the label edges anywhere on the surface.
            OnVisualUpdate(new RegionRefreshEventArgs(this, true));
        }

        /// <summary>
        /// Elements are aligned within the design area, which is one label at the origin.
        /// </summary>
        public override RectangleF GetAlignmentRectangle()
        {
            // The origin is fixed, so with Width 60 and Height 40 elements align inside the
            // rectangle from (0,0) to (60,40) in millimetres, whatever the layout of the printed
            // page.
            return new RectangleF(0, 0, Width, Height);
        }

        /// <summary>
        /// A locked element never gets base mouse-down handling; the press is ignored for that
        /// element.
        /// </summary>
        protected override void HandMouseDownToElement(ActiveElement child, MouseEventArgs e)
        {
            if (!child.IsLocked)
            {
                base.HandMouseDownToElement(child, e);
            }
        }

        /// <summary>
        /// Base mouse-up handling runs only for unlocked elements.
        /// </summary>
        protected override void HandMouseUpToElement(ActiveElement child, MouseEventArgs e)
        {
            if (!child.IsLocked)
            {
                base.HandMouseUpToElement(child, e);
            }
            else
            {
                // A locked element is still made the selected element on release, so it can be
                // picked, for example to edit its properties, even though it got no base
                // mouse-down handling.
                SelectedElement = child;
            }
        }

        protected override void HandMouseMoveToElement(ActiveElement child, MouseEventArgs e)
        {
            // In Design mode, locked elements do not take part in hover or move handling.
            if (OperateMode == Label.OperateMode.Design)
            {
                if (!child.IsLocked)
                {
                    base.HandMouseMoveToElement(child, e);
                }
                else
                {
                    // Pointing at a locked element clears the focal element, so no element shows
                    // as focused under the pointer.
                    FocalElement = null;
                }
            }
            else
            {
                // In Fill mode only activated elements receive move handling. In any other mode
                // moves are ignored here.
                if (OperateMode == OperateMode.Fill && child.IsActived)
                {
                    base.HandMouseMoveToElement(child, e);
                }
            }
        }

        protected override void HandMouseClickToElement(ActiveElement child, MouseEventArgs e)
        {
            if (!child.IsLocked)
            {
                base.HandMouseClickToElement(child, e);
            }
        }

        protected override void HandMouseDoubleClickToElement(ActiveElement child, MouseEventArgs e)
        {
            if (!child.IsLocked)
            {
                base.HandMouseDoubleClickToElement(child, e);
            }
        }

        /// <summary>
        /// Static, so one value is shared by every LabelWorkLayer instance. OnDragEnter sets it to
        /// 40% of the new element's size; a 50 by 20 element gives 20 by 8.
        /// </summary>
        private static LengthSize offsetSize;
        #region 拖动效果

        private bool preDoDragDropFlag;

        /// <summary>
        /// Decides what a drag entering the surface carries. In PageSet view it only accepts a
        /// copy. Outside Design mode it leaves everything to the base class. Otherwise an element
        /// payload is used if there is one; failing that, a string key builds a new element.
        /// </summary>
        protected override void OnDragEnter(DragMouseEventArgs drgevent)
        {
            ViewMode vm = ViewMode;
            // Returns without calling the base handler, so in PageSet view a drag never produces
            // drag elements on the label.
            if (vm == ViewMode.PageSet)
            {
                drgevent.Effect = DragDropEffects.Copy;
                return;
            }
            // In any mode other than Design, for example Fill, no elements are built from the drag
            // data.
            if (OperateMode != OperateMode.Design)
            {
                base.OnDragEnter(drgevent);
                return;
            }

            // Elements carried directly in the data object win over the string path. AllowedEffect
            // must equal Copy exactly; a drag allowing Copy together with Move fails this test and
            // falls through to the string handling.
            IList<ActiveElement> aels = GetElementsFromDataObject(drgevent.Data);
            if (aels != null && drgevent.AllowedEffect == DragDropEffects.Copy)
            {
                DragElements = new ReadOnlyCollection<ActiveElement>(aels);
                drgevent.Effect = DragDropEffects.Copy;
                // The current selection is cleared before the base handler sees the drag elements.
                ClearSelectedElements();
                base.OnDragEnter(drgevent);
                return;
            }
            ActiveElement ave = null;
            // The string payload holds newline-separated fields: element key, data source name,
            // binding name and an optional table name. For example, "Text\nSrc\nField\nTbl" builds
            // a text element and binds it to Field of table Tbl in source Src.
            string name = drgevent.Data.GetData(typeof(string)) as string;
            // With no string payload, backstr and name stay null. A null name matches no case, so
            // ave stays null and only the base handler runs.
            string[] backstr = name != null ? name.Split('\n') : null;
            // String.Split always returns at least one item, so whenever a string was present its
            // first line becomes the key.
            if (backstr != null && backstr.Length >= 1)
            {
                name = backstr[0];
            }
            // Each key builds one element with fixed defaults. Unknown keys leave ave null, so
            // nothing is added to the drag.
            switch (name)
            {
                case "Text":
                    ave = new TextWorkLayer();
                    break;
                case "TextLine":
                    ave = new TextLineWorkLayer();
                    break;
                case "Section":
                    ave = new SectionWorkLayer();
                    break;
                case "Circle":
                    ave = new CircleWorkLayer();
                    break;
                case "Ellipse":
                    ave = new EllipseWorkLayer();
                    break;
                case "Rectangle":
                    ave = new RectangleWorkLayer();
                    break;
                case "EquilateralTriangle":
                    ave = new EquilateralTriangleWorkLayer();
                    break;
                case "RightAngledTriangle":
                    ave = new RightAngledTriangleWorkLayer();
                    break;
                case "IsocelesTriangle":
                    ave = new IsocelesTriangleWorkLayer();
                    break;
                case "Polyline":
                    ave = new PolylineWorkLayer();
                    break;
                case "InerraticPolygon":
                    ave = new PolygonWorkLayer();
                    break;
                case "Picture":
                    // Pictures keep their aspect ratio when resized.
                    ave = new PictureWorkLayer() { ProportionalZoom = true };
                    break;
                // The three Metafile keys build the same element from the same resource; they
                // differ only in DataSourceType, which is unset, "Image" or "FileName".
                case "Metafile":
                    ave = new MetafileWorkLayer()
                    {
                        ImageFilter = Resources.LabelWorkLayer_AllImageFileFilter,
                        Metafile = Resources.Metafile,
                        ProportionalZoom = true
                    };
                    break;
                case "MetafileImage":
                    {
                        MetafileWorkLayer av = new MetafileWorkLayer()
                        {
                            ImageFilter = Resources.LabelWorkLayer_AllImageFileFilter,
                            Metafile = Resources.Metafile,
                            ProportionalZoom = true,
                            DataSourceType = "Image"
                        };
                        ave = av;
                    }
                    break;
                case "MetafileFileName":
                    {
                        MetafileWorkLayer av = new MetafileWorkLayer()
                        {
                            ImageFilter = Resources.LabelWorkLayer_AllImageFileFilter,
                            Metafile = Resources.Metafile,
                            ProportionalZoom = true,
                            DataSourceType = "FileName"
                        };
                        ave = av;
                    }
                    break;

                case "Diamond":
                    ave = new DiamondWorkLayer();
                    break;
                case "TextLinks":
                    ave = new TextLinksWorkLayer();
                    break;
                case "AutoText":
                    ave = new AutoTextWorkLayer();
                    break;

                #region 条码
                // Each barcode key creates a BarcodeWorkLayer with a fixed preset Text and
                // DrawCodeFlag on, so the new element has something to draw. AutoAdjectFontSize is
                // switched on only for the retail-style types that set it here.
                case "UPCA":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.UPCA,
                        Text = "089600124569",
                        DrawCodeFlag = true,
                        AutoAdjectFontSize = true
                    };
                    break;
                case "UCC12":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.UCC12,
                        Text = "089600124569",
                        DrawCodeFlag = true,
                        AutoAdjectFontSize = true
                    };
                    break;



                case "UPCE":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.UPCE,
                        Text = "08960001",
                        DrawCodeFlag = true,
                        AutoAdjectFontSize = true
                    };
                    break;
                // The two supplement types put the code text at the top and do not set
                // AutoAdjectFontSize.
                case "UPCSupplemental2Digit":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.UPCSupplement2,
                        Text = "12",
                        DrawCodeFlag = true,
                        CodePosition = BarcodeCodePosition.Top
                    };
                    break;
                case "UPCSupplemental5Digit":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.UPCSupplement5,
                        Text = "12345",
                        DrawCodeFlag = true,
                        CodePosition = BarcodeCodePosition.Top
                    };
                    break;
                case "EAN13":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.EAN13,
                        Text = "6901234567892",
                        DrawCodeFlag = true,
                        AutoAdjectFontSize = true
                    };
                    break;
                case "UCC13":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.UCC13,
                        Text = "6901234567892",
                        DrawCodeFlag = true,
                        AutoAdjectFontSize = true
                    };
                    break;
                case "EAN8":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.EAN8,
                        Text = "6901234",
                        DrawCodeFlag = true,
                        AutoAdjectFontSize = true
                    };
                    break;
                case "ITF14":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.ITF14,
                        Text = "06901234567892",
                        DrawCodeFlag = true
                    };
                    break;
                case "Codabar":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Codabar,
                        Text = "a0123456789012345678901234567a",
                        DrawCodeFlag = true
                    };
                    break;
                case "PostNet":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.PostNet,
                        Text = "12345678912",
                        DrawCodeFlag = true
                    };
                    break;
                case "Bookland":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Bookland,
                        Text = "9787500656869",
                        DrawCodeFlag = true,
                        AutoAdjectFontSize = true
                    };
                    break;
                case "ISBN":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.ISBN,
                        Text = "9787500656869",
                        DrawCodeFlag = true,
                        AutoAdjectFontSize = true
                    };
                    break;
                // "USD8" and "Code11" share one case and both produce a Code11 barcode.
                case "USD8":
                case "Code11":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Code11,
                        Text = "123456",
                        DrawCodeFlag = true
                    };
                    break;
                case "Code39":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Code39,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;
                case "LOGMARS":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.LOGMARS,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;
                case "Code39Extended":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Code39Extended,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;


                case "Code93":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Code93,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;

                // All five MSI-style keys produce the same BarcodeType.MSI element with the same
                // text. The key chosen does not set any other property here.
                case "MSIMod10":
                case "MSI2Mod10":
                case "MSIMod11":
                case "MSIMod11Mod10":
                case "ModifiedPlessey":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.MSI,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;

                case "Interleaved2of5":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Interleaved2of5,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;
                case "Standard2of5":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Standard2of5,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;
                case "Industrial2of5":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Industrial2of5,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;
                                     
                                 
                    

                case "Code128":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Code128,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;
                case "Code128A":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Code128A,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;
                case "Code128B":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Code128B,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;
                case "Code128C":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.Code128C,
                        Text = "02000501824052",
                        DrawCodeFlag = true
                    };
                    break;


                case "JAN13":
                    ave = new BarcodeWorkLayer()
                    {
                        Type = BarcodeType.JAN13,
                        Text = "4901234567892",
                        DrawCodeFlag = true,
                        AutoAdjectFontSize = true
                    };
                    break;                
                #endregion

                #region 向量图形

                // Each vector-graphics key sets StartPath to the key itself and loads the resource
                // of the same name. "Image" and "Business" use the all-image file filter while the
                // rest use the vector filter. "Arrow" is the only one with ProportionalZoom off,
                // so arrows can be stretched on one axis.
                case "CommonSymbol":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "CommonSymbol",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.CommonSymbol,
                        ProportionalZoom = true
                    };
                    break;
                case "WarningNotify":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "WarningNotify",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.WarningNotify,
                        ProportionalZoom = true
                    };
                    break;
                case "FlagState":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "FlagState",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.FlagState,
                        ProportionalZoom = true
                    };
                    break;
                case "Image":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Image",
                        ImageFilter = Resources.LabelWorkLayer_AllImageFileFilter,
                        Metafile = Resources.Image,
                        ProportionalZoom = true
                    };
                    break;
                case "Sport":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Sport",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Sport,
                        ProportionalZoom = true
                    };
                    break;
                case "Prohibited":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Prohibited",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Prohibited,
                        ProportionalZoom = true
                    };
                    break;
                case "Logo":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Logo",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Logo,
                        ProportionalZoom = true
                    };
                    break;
                case "Certification":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Certification",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Certification,
                        ProportionalZoom = true
                    };
                    break;
                case "School":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "School",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.School,
                        ProportionalZoom = true
                    };
                    break;
                case "Produce":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Produce",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Produce,
                        ProportionalZoom = true
                    };
                    break;
                case "Life":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Life",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Life,
                        ProportionalZoom = true
                    };
                    break;
                case "Office":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Office",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Office,
                        ProportionalZoom = true
                    };
                    break;
                case "Traffic":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Traffic",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Traffic,
                        ProportionalZoom = true
                    };
                    break;
                case "Arrow":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Arrow",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Arrow,
                        ProportionalZoom = false
                    };
                    break;
                case "Environmental":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Environmental",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.Environmental,
                        ProportionalZoom = true
                    };
                    break;
                case "Business":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "Business",
                        ImageFilter = Resources.LabelWorkLayer_AllImageFileFilter,
                        Metafile = Resources.Business,
                        ProportionalZoom = true
                    };
                    break;
                case "WashingSymbol":
                    ave = new MetafileWorkLayer()
                    {
                        StartPath = "WashingSymbol",
                        ImageFilter = Resources.LabelWorkLayer_VectormageFileFilter,
                        Metafile = Resources.WashingSymbol,
                        ProportionalZoom = true
                    };
                    break;

                #endregion

                #region 二维码
                // Each 2D code starts with its own type name as text, so it has content to draw.
                case "QRCode":
                    ave = new QRCodeWorkLayer { Text = "QRCode" };
                    break;
                case "DataMatrix":
                    ave = new DataMatrixWorkLayer { Text = "DataMatrix" };
                    break;
                case "PDF417":
                    ave = new Pdf417WorkLayer { Text = "PDF417" };
                    break;                

                #endregion

                case "DetailContainer":
                    ave = new DetailWorkLayer();
                    break;
            }

            // A built element becomes the single drag element, shown with the SizeAll cursor. Any
            // selection is dropped first so only the new element moves.
            if (ave != null)
            {
                drgevent.Effect = DragDropEffects.Copy;
                drgevent.Cursor = Cursors.SizeAll;
                ClearSelectedElements();
                ActiveElement[] backave = new ActiveElement[] { ave };
                DragElements = new ReadOnlyCollection<ActiveElement>(backave);

                #region 如果是能自绑定的对象，则绑定

                // Binding is tried only for data elements and only when the payload has at least a
                // source name and a binding name, that is three lines or more.
                DataElement de = ave as DataElement;
                if (de != null && backstr != null && backstr.Length >= 3)
                {
                    try
                    {
                        // The source is looked up in DataSourceContainer.MainContainer, not in
                        // this layer's own DataSourceContainer. Any exception from the lookup or
                        // the assignments below is caught. When the lookup returns null, nothing
                        // is bound and FillDataValid keeps its value.
                        DataSource ds = DataSourceContainer.MainContainer.DataSources[backstr[1]];
                        if (ds != null)
                        {
                            // An existing TargetDataSource is updated in place; otherwise a new
                            // one is built and attached. Either way FillDataValid ends up true and
                            // the table name is set only when a fourth line exists.
                            if (de.TargetDataSource != null)
                            {
                                de.TargetDataSource.DataSource = ds;
                                de.TargetDataSource.BindingName = backstr[2];
                                de.FillDataValid = true;
                                if (backstr.Length >= 4)
                                {
                                    de.TargetDataSource.TableName = backstr[3];
                                }
                            }
                            else
                            {
                                TargetDataSource td = new TargetDataSource();
                                td.DataSource = ds;
                                td.BindingName = backstr[2];
                                if (backstr.Length >= 4)
                                {
                                    td.TableName = backstr[3];
                                }
                                de.TargetDataSource = td;
                                de.FillDataValid = true;
                            }

                        }
                    }
                    catch
                    {
                        // A failed binding marks the element as not fillable, so Fill mode will
                        // not treat it as bound.
                        de.FillDataValid = false;
                        VisualBarcode vb = de as VisualBarcode;
                        if (vb != null)
                        {
                            vb.Text = vb.Text;
                        }
                    }
                }
                #endregion

                // Drag bookkeeping is reset for the new element. offsetSize is 40% of its size,
                // for example 40 by 16 for a 100 by 40 element.
                curDragElementIndex = 0;
                offsetSize = new LengthSize(ave.Size.Width * 0.4, ave.Size.Height * 0.4);
            }
            // Reached both when an element was built and when the key was unknown, so the base
            // handler always sees the drag on this path.
            base.OnDragEnter(drgevent);
        }
        #endregion

        private bool _IsConstructing;
        private LengthSize pasteSize;

        #region IWorkLayer<LableDataLayer> Members
        private LableDataLayer _DataLayer;

        #endregion

        #region 处理打印
        /// <summary>
        /// Sets up data for a print run in this order: save DataIndex, rewind unlocked sources,
        /// move to the first record to print, take the print count for that record, then let detail
        /// containers and the base class prepare.
        /// </summary>
        public override void PreparePrint(PrintArgs e)
        {
            // Saved so PostPrint can restore the record the user was viewing.
            oldindex = DataIndex;
            if (DataSourceContainer != null)
            {
                foreach (DataSource ds in DataSourceContainer.DataSources)
                {
                    // Row-locked sources keep their position; every other source is rewound to its
                    // first row before printing starts.
                    if (!ds.IsRowLocked)
                    {
                        ds.InnerPosition = 0;
                    }
                }
            }
            // Printing follows the explicit record selection only when it has at least one entry
            // and its source is the main item source. Otherwise it prints a contiguous range
            // starting at FromLabelNumber.
            if (SelectedDataSourceNumbers != null && SelectedDataSourceNumbers.Count >= 1 && IsMainItemDataSource(SelectedDataSourceNumbers.DataSource.Name))
            {
                // The BeginPrint notification is raised only for real printer output, not for
                // previews.
                if (e.PrintAction == PrintAction.PrintToPrinter)
                {
                    OperateInfo oi = new OperateInfo("BeginPrint", SelectedDataSourceNumbers.DataSource.Name, OperateType.BeginOrEnd);
                    OnOperateStateChanged(new OperateEventArgs(oi));
                }
                // Reset followed by MoveNext puts the enumerator on the first selected record and
                // moves the source there. If MoveNext returns false, the source stays at the row
                // it was rewound to.
                SelectedDataSourceNumbers.Reset();
                if (SelectedDataSourceNumbers.MoveNext())
                {
                    SelectedDataSourceNumbers.DataSource.InnerPosition = SelectedDataSourceNumbers.DataPosition;
                    SetDataPostion(SelectedDataSourceNumbers.DataSource, false);
                }
            }
            else
            {
                if (e.PrintAction == PrintAction.PrintToPrinter)
                {
                    OperateInfo oi = new OperateInfo("BeginPrint", MainDataSource, OperateType.BeginOrEnd);
                    OnOperateStateChanged(new OperateEventArgs(oi));
                }
                // FromLabelNumber is one-based and DataIndex zero-based: printing from label 5
                // sets DataIndex to 4.
                DataIndex = FromLabelNumber - 1;
            }


            // Read after positioning, so it reflects the first record that will be printed.
            currentPrintCount = GetCurrentDataPostionPrintTimes();
            currentPageCount = 0;
            // Detail containers prepare their own record lists before the base class starts
            // printing.
            foreach (ActiveElement av in Elements)
            {
                DetailWorkLayer dwl = av as DetailWorkLayer;
                if (dwl != null)
                {
                    dwl.PreparePrintDataRecord();
                }
            }
            base.PreparePrint(e);
        }
        /// <summary>
        /// Undoes PreparePrint. The branch test is evaluated again here, so
        /// SelectedDataSourceNumbers must not change between the two calls, or the restore will not
        /// match the setup.
        /// </summary>
        public override void PostPrint(PrintArgs e)
        {
            if (SelectedDataSourceNumbers != null && SelectedDataSourceNumbers.Count >= 1 && IsMainItemDataSource(SelectedDataSourceNumbers.DataSource.Name))
            {
                // On the selected-records path the enumerator is rewound and the source position
                // re-synchronised. DataIndex is not restored on this path.
                SelectedDataSourceNumbers.Reset();
                if (SelectedDataSourceNumbers.DataSource != null)
                {
                    SelectedDataSourceNumbers.DataSource.PositionSync();
                }
                if (e.PrintAction == PrintAction.PrintToPrinter)
                {
                    OperateInfo oi = new OperateInfo("EndPrint", SelectedDataSourceNumbers.DataSource.Name, OperateType.BeginOrEnd);
                    OnOperateStateChanged(new OperateEventArgs(oi));
                }
            }
            else
            {
                // On the range path the record index saved in PreparePrint is put back.
                DataIndex = oldindex;
                if (e.PrintAction == PrintAction.PrintToPrinter)
                {
                    OperateInfo oi = new OperateInfo("EndPrint", MainDataSource, OperateType.BeginOrEnd);
                    OnOperateStateChanged(new OperateEventArgs(oi));
                }
            }
            // Base cleanup runs last, after data positions are restored and EndPrint has been
            // announced.
            base.PostPrint(e);
        }
        #endregion

        /// <summary>
        /// Any change in the bound list recomputes the label count and the print range.
        /// </summary>
        private void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            ReCalculateLabelNumber();
        }

        /// <summary>
        /// A data count of 1 or more becomes LabelAmount. The print range is then reset to every
        /// label whatever the count was. With 12 rows, LabelAmount becomes 12 and the range becomes
        /// 1 to 12. With 0 rows, LabelAmount keeps its old value but the range is still reset to 1
        /// through that value.
        /// </summary>
        private void ReCalculateLabelNumber()
        {
            int backnum = CheckDataCount();
            if (backnum >= 1)
            {
                // autoViewMode is switched off only around this assignment and set to true
                // afterwards, so it always ends true, even if it was false before.
                autoViewMode = false;
                LabelAmount = backnum;
                autoViewMode = true;
            }

            FromLabelNumber = 1;
            ToLabelNumber = LabelAmount;
        }

        /// <summary>
        /// In Fill mode the Tab target is the first activated data element found by scanning
        /// SortedElements cyclically, starting with av itself. Design mode uses the base Tab
        /// behaviour.
        /// </summary>
        protected override void ActivateTabElement(ActiveElement av, DrawGraphics dg)
        {
            if (OperateMode == OperateMode.Fill)
            {
                #region 计算tab
                int start = SortedElements.IndexOf(av);
                DataElement datave = av as DataElement;
                if (start >= 0)
                {
                    int oindex = start;
                    //检查范围
                    while (datave == null || !datave.IsActived)
                    {
                        // The modulo wraps past the end: with 5 elements and start 3, the scan
                        // checks indexes 4, 0, 1, 2 and then 3 again.
                        oindex = (oindex + 1) % SortedElements.Count;
                        datave = SortedElements[oindex] as DataElement;
                        // Stopping after one full cycle keeps the loop from running forever when
                        // no element qualifies.
                        if (oindex == start)
                        {
                            break;
                        }
                    }

                }
                #endregion
                if (datave != null)
                {
                    // The input box is opened first and then the element is recorded as
                    // TabElement, so the next Tab press continues from it.
                    datave.ShowInputBox(dg);
                    TabElement = datave;
                }
            }
            else
            {
                base.ActivateTabElement(av, dg);
            }

        }

        /// <summary>
        /// Removes the same three handlers that add and insert attach, so a removed element no
        /// longer calls back into this layer. Removing with a new delegate instance works because
        /// delegates compare by target and method.
        /// </summary>
        protected override void OnRemovedElement(AddObjectEventArgs<ActiveElement> e)
        {
            e.Object.MouseEnter -= new MouseEventHandler(Object_MouseEnter);
            e.Object.MouseMove -= new MouseEventHandler(Object_MouseMove);
            DataElement av = e.Object as DataElement;
            if (av != null)
            {
                av.LostInputFocus -= new EventHandler(Object_LostFocus);
            }
            base.OnRemovedElement(e);
        }

        /// <summary>
        /// Add and insert attach identical handlers; both paths are needed because elements can
        /// enter the collection through either.
        /// </summary>
        protected override void OnAddedElement(AddObjectEventArgs<ActiveElement> e)
        {
            e.Object.MouseEnter += new MouseEventHandler(Object_MouseEnter);
            e.Object.MouseMove += new MouseEventHandler(Object_MouseMove);
            DataElement av = e.Object as DataElement;
            if (av != null)
            {
                av.LostInputFocus += new EventHandler(Object_LostFocus);
            }
            base.OnAddedElement(e);
        }

        protected override void OnInsertedElement(InsertObjectEventArgs<ActiveElement> e)
        {
            e.Object.MouseEnter += new MouseEventHandler(Object_MouseEnter);
            e.Object.MouseMove += new MouseEventHandler(Object_MouseMove);
            DataElement av = e.Object as DataElement;
            if (av != null)
            {
                av.LostInputFocus += new EventHandler(Object_LostFocus);
            }
            base.OnInsertedElement(e);
        }

        /// <summary>
        /// Closes a data element's input box as soon as it loses input focus.
        /// </summary>
        void Object_LostFocus(object sender, EventArgs e)
        {
            DataElement av = sender as DataElement;
            if (av == null)
            {
                return;
            }
            av.CloseInputBox();
        }

        /// <summary>
        /// In Fill mode, moving the pointer onto an activated data element opens its input box at
        /// the pointer position, unless a box is already showing. TabElement follows, so Tab
        /// continues from the element under the pointer.
        /// </summary>
        void Object_MouseEnter(object sender, MouseEventArgs e)
        {
            DataElement av = sender as DataElement;
            if (av == null)
            {
                return;
            }
            if (OperateMode == OperateMode.Fill)
            {
                if (av.IsActived)
                {
                    if (!av.InputBoxDisplaying)
                    {
                        av.ShowInputBox(e.DrawGraphics, e.GSPoint);
                        TabElement = av;
                    }
                }
            }
        }

        /// <summary>
        /// Only TextLinks elements react to pointer movement. Unlike MouseEnter, there is no check
        /// for a box already showing, so the input box is shown again at the pointer on every move
        /// in Fill mode.
        /// </summary>
        void Object_MouseMove(object sender, MouseEventArgs e)
        {
            TextLinks av = sender as TextLinks;
            if (av == null)
            {
                return;
            }
            if (OperateMode == OperateMode.Fill)
            {
                if (av.IsActived)
                {
                    av.ShowInputBox(e.DrawGraphics, e.GSPoint);
                    TabElement = av;
                }
            }
        }
    }
}
