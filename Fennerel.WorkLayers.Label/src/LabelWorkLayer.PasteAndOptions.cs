/*
 * Extends the label work layer with clipboard pasting, label-wide options shown in a property
 * grid, and an editor that picks image bytes for a property. Paste reads elements from the
 * clipboard, inserts them as one undo group, and staggers each successive paste by an offset kept
 * in layer state between calls. Most options read and write the attached data layer and, while
 * autoViewMode is set, switch the view mode before writing. The from/to label numbers are stored
 * on the layer itself and clamped against a count from CheckDataCount; after a change, page print
 * counts are recomputed and a state-changed event is raised. MetafileUITypeEditor opens a file
 * dialog, returns the chosen file's raw bytes, and paints a thumbnail of the current bytes in the
 * grid.
 */
namespace Fennerel.WorkLayers.Label
{
    using Fennerel;
    using Fennerel.Barcodes;
    using Fennerel.Comment;
    using Fennerel.Data;
    using Fennerel.DataLayers.Lable;
    using Fennerel.Measurement;
    using Fennerel.Undo;
    using Fennerel.Visual;
    using Fennerel.Math;
    using Fennerel.Visual.Elements;
    using Fennerel.WorkLayers.Label.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Drawing.Text;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Linq;

    public partial class LabelWorkLayer : VisualContainer, IWorkLayer<LableDataLayer>
    {
        /// <summary>
        /// Tool cursors are static, so one set built from embedded resource bytes is shared by
        /// every instance of the layer and created when the type is first initialised.
        /// </summary>
        [NonSerialized]
        private static Cursor cursorDelete = new Cursor(new MemoryStream(Resources.Delete));
        [NonSerialized]
        private static Cursor cursorText = new Cursor(new MemoryStream(Resources.Text));
        [NonSerialized]
        private static Cursor cursorSection = new Cursor(new MemoryStream(Resources.Section));
        [NonSerialized]
        private static Cursor cursorCircle = new Cursor(new MemoryStream(Resources.Circle));
        [NonSerialized]
        private static Cursor cursorEllipse = new Cursor(new MemoryStream(Resources.Ellipse));
        [NonSerialized]
        private static Cursor cursorRectangle = new Cursor(new MemoryStream(Resources.Rectangle));
        [NonSerialized]
        private static Cursor cursorEquilateralTriangle = new Cursor(new MemoryStream(Resources.EquilateralTriangle));
        [NonSerialized]
        private static Cursor cursorRightAngledTriangle = new Cursor(new MemoryStream(Resources.RightAngledTriangle));
        [NonSerialized]
        private static Cursor cursorIsocelesTriangle = new Cursor(new MemoryStream(Resources.IsocelesTriangle));
        [NonSerialized]
        private static Cursor cursorPolyline = new Cursor(new MemoryStream(Resources.Polyline));
        [NonSerialized]
        private static Cursor cursorInerraticPolygon = new Cursor(new MemoryStream(Resources.InerraticPolygon));
        [NonSerialized]
        private static Cursor cursorPicture = new Cursor(new MemoryStream(Resources.Picture));
        [NonSerialized]
        private static Cursor cursorDiamond = new Cursor(new MemoryStream(Resources.Diamond));
        [NonSerialized]
        private static Cursor cursorTextLinks = new Cursor(new MemoryStream(Resources.TextLinks));
        [NonSerialized]
        private static Cursor cursorAutoText = new Cursor(new MemoryStream(Resources.AutoText));
        [NonSerialized]
        private static Cursor cursorCurve = new Cursor(new MemoryStream(Resources.Curve));
        /// <summary>
        /// Pasted elements are shifted by pasteSize, and pasteSize grows by offset after each
        /// paste, so repeated pastes land diagonally down and right instead of exactly on top of
        /// each other.
        /// </summary>
        public void Paste()
        {
            // A paste is ignored while an element is being edited in place, and also when no data
            // layer is attached, since the undo calls below go through the data layer.
            if (this.InsideEditingElement != null && this.InsideEditingElement.IsInsideEditing)
            {
                return;
            }
            if (DataLayer == null)
            {
                return;
            }
            IDataObject dataObject = Clipboard.GetDataObject();
            // The data object can be null; the null check on the result covers both that case and
            // clipboard content that GetElementsFromDataObject does not turn into elements.
            IEnumerable<ActiveElement> elements = dataObject == null ? null : GetElementsFromDataObject(dataObject);
            if (elements != null)
            {
                // The begin and end undo calls bracket every insertion, so undoing the paste
                // removes all the inserted elements in one step rather than one at a time.
                DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Properties.Resources.VisualContainer_PasteSelectedElements, UndoMode.Insert));
                this.ClearSelectedElements();
                foreach (ActiveElement element in elements)
                {
                    AddElement(element);
                    // Each element is moved after it has been added, by the stagger accumulated
                    // from earlier pastes.
                    element.Location = new LengthPoint(element.Location.X + pasteSize.Width, element.Location.Y + pasteSize.Height);
                }
                 // Example: with pasteSize at (45, 45) and offset 5, it becomes (50, 50); the
                 // height then resets to 5, and the width takes verPoint plus 5. Each time the
                 // width reaches 50, verPoint grows by one more offset, so the next sequence
                 // starts further right.
                 pasteSize = new LengthSize(pasteSize.Width + offset, pasteSize.Height + offset);
                if (pasteSize.Height >= 50)
                {
                    pasteSize.Height = offset;
                }
                if (pasteSize.Width >=50)
                {
                    verPoint = verPoint + offset;
                    pasteSize.Width = verPoint;
                }
              
                DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Properties.Resources.VisualContainer_PasteSelectedElements, UndoMode.Insert));
            }
        }
        /// <summary>
        /// The culture attributes take the grid category, display name and description from
        /// resource keys in the named resources class, so the text follows the UI culture.
        /// </summary>
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DisplayNameByCulture("LabelWorkLayer_LableShap_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DescriptionByCulture("LabelWorkLayer_LableShap_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Obfuscation(Exclude = true)]
        public LabelShap LableShap
        {
            // The data layer stores the shape as an int, which is cast to and from the enum.
            // Without a data layer the getter reports Rectangle and the setter does nothing.
            get
            {
                if (DataLayer != null)
                {
                    return (LabelShap)DataLayer.LableShap;
                }
                return LabelShap.Rectangle;

            }
            set
            {
                if (DataLayer != null)
                {
                    if (autoViewMode)
                    {
                        ViewMode = ViewMode.PageSet;
                    }
                    DataLayer.LableShap = (int)value;
                }
            }
        }
        /// <summary>
        /// The value is edited through a length-unit converter, so the grid shows it in measurement
        /// units rather than as a bare float.
        /// </summary>
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        [DisplayNameByCulture("LabelWorkLayer_FilletRadius_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DescriptionByCulture("LabelWorkLayer_FilletRadius_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Obfuscation(Exclude = true)]
        public float FilletRadius
        {
            get
            {
                if (DataLayer != null)
                {
                    return DataLayer.FilletRadius;
                }
                return 0;
            }
            set
            {
                if (DataLayer != null)
                {
                    if (autoViewMode)
                    {
                        ViewMode = ViewMode.PageSet;
                    }
                    // The radius may be at most half the smaller side of the layer. For example,
                    // with a width of 40 and a height of 30 the limit is 15, and 16 throws. The
                    // view mode has already changed before this check, but the data layer is left
                    // untouched.
                    if (value > Math.Min(Width, Height) * 0.5f)
                    {
                        throw new Exception(Properties.Resources.LableWorkLayer_FilletRadiusOutOfMaxValue);
                    }
                    DataLayer.FilletRadius = value;
                }
            }
        }
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DisplayNameByCulture("LabelWorkLayer_FromLabelNumber_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DescriptionByCulture("LabelWorkLayer_FromLabelNumber_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Obfuscation(Exclude = true)]
        public int FromLabelNumber
        {
            // The first label of the print range, at least 1.
            get
            {
                return _FromLabelNumber;
            }
            set
            {
                // Values of zero or less are stored as 1. When CheckDataCount finds data, the
                // value is capped at that count; for example, 30 with 12 records stores 12. The
                // comparison uses the requested value, so the page count update and the event run
                // even when clamping leaves the stored number unchanged.
                if (_FromLabelNumber != value)
                {
                    if (value <= 0)
                    {
                        _FromLabelNumber = 1;
                    }
                    else
                    {
                        int dataCount = CheckDataCount();
                        if (dataCount >= 1)
                        {
                            _FromLabelNumber = Math.Min(value, dataCount);
                        }
                        else
                        {
                            // With no data, any positive number is allowed, and LabelAmount is
                            // raised to reach it. autoViewMode is cleared during that assignment
                            // and afterwards set to true, whatever it held before.
                            _FromLabelNumber = value;
                            if (value > this.LabelAmount)
                            {
                                autoViewMode = false;
                                this.LabelAmount = value;
                                autoViewMode = true;
                            }
                        }
                    }
                    // The print count depends on the range, so it is recomputed before listeners
                    // hear of the change. The event carries the stored, possibly clamped, value.
                    SetPagePringCount();
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetFromLabelNumber", _FromLabelNumber, OperateType.Layer)));
                }
            }
        }
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DisplayNameByCulture("LabelWorkLayer_ToLabelNumber_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DescriptionByCulture("LabelWorkLayer_ToLabelNumber_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Obfuscation(Exclude = true)]
        public int ToLabelNumber
        {
            get
            {
                return _ToLabelNumber;
            }
            // Follows the same rules as FromLabelNumber, with the same clamping and LabelAmount
            // growth, but it updates the end of the range. Nothing here keeps the end at or after
            // the start.
            set
            {
                if (_ToLabelNumber != value)
                {
                    if (value <= 0)
                    {
                        _ToLabelNumber = 1;
                    }
                    else
                    {
                        int dataCount = CheckDataCount();
                        if (dataCount >= 1)
                        {
                            _ToLabelNumber = Math.Min(value, dataCount);
                        }
                        else
                        {
                            _ToLabelNumber = value;
                            if (value > this.LabelAmount)
                            {
                                autoViewMode = false;
                                this.LabelAmount = value;
                                autoViewMode = true;
                            }
                        }
                    }

                    SetPagePringCount();
                    this.OnOperateStateChanged(new OperateEventArgs(new OperateInfo("SetToLabelNumber", _ToLabelNumber, OperateType.Layer)));
                }
            }
        }
        /// <summary>
        /// Returns how many records the layer can print, or 0 when none is known. The setters above
        /// treat 0 as having no data and leave the numbers unbounded.
        /// </summary>
        private int CheckDataCount()
        {
            int dataCount = 0;
            // A named main data source that resolves takes precedence: its count is returned at
            // once, and the print data source and the elements are not consulted.
            if (!string.IsNullOrEmpty(this.MainDataSource))
            {
                DataSource dataSource = DataSourceContainer.DataSources[this.MainDataSource];
                if (dataSource != null)
                {
                    return dataSource.Count;
                }
            }
            // Otherwise, the count starts from the print data source's binding source, when the
            // whole chain is present.
            if (PrintDataSource != null && PrintDataSource.DataSource != null && PrintDataSource.DataSource.BindingSource != null)
            {
                dataCount = PrintDataSource.DataSource.BindingSource.Count;
            }

            // The result is the largest count among the print source and data elements that either
            // have valid fill data or are detail containers. For example, a binding count of 10
            // and an element holding 25 records give 25.
            foreach (ActiveElement element in Elements)
            {
                DataElement data = element as DataElement;
                if (data != null)
                {
                    if (data.FillDataValid || element is DetailContainer)
                    {
                        if (data.DataCount > dataCount)
                        {
                            dataCount = data.DataCount;
                        }
                    }
                }
            }
            return dataCount;
        }

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DisplayNameByCulture("LabelWorkLayer_SideLineType_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DescriptionByCulture("LabelWorkLayer_SideLineType_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Obfuscation(Exclude = true)]
        public SideLineType SideLineType
        {
            get
            {
                if (DataLayer != null)
                {
                    return (SideLineType)DataLayer.SideLineType;
                }
                return SideLineType.None;
            }
            // Unlike the other appearance setters, this switches to ViewMode.Page, not PageSet,
            // before writing the int-backed value to the data layer.
            set
            {
                if (DataLayer != null)
                {
                    if (autoViewMode)
                    {
                        ViewMode = ViewMode.Page;
                    }
                    DataLayer.SideLineType  = (int)value;
                }
            }
        }
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DisplayNameByCulture("LabelWorkLayer_InactiveLabelOnlyFirstPageEffective_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DescriptionByCulture("LabelWorkLayer_InactiveLabelOnlyFirstPageEffective_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool InactiveLabelOnlyFirstPageEffective
        {
            get
            {
                return _InactiveLabelOnlyFirstPageEffective;
            }
            // Only a real change triggers a recount of the print pages, because this flag affects
            // how many pages are printed. It raises no operate event.
            set
            {
                if (_InactiveLabelOnlyFirstPageEffective != value)
                {
                    _InactiveLabelOnlyFirstPageEffective = value;
                    SetPagePringCount();
                }
            }
        }

        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DisplayNameByCulture("LabelWorkLayer_ArrangeDirection_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [DescriptionByCulture("LabelWorkLayer_ArrangeDirection_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(ArrangeDirectionConverter))]
        public string ArrangeDirection
        {
            // The direction is a string kept on the data layer and edited through
            // ArrangeDirectionConverter. Without a data layer the getter returns a fixed fallback
            // and the setter does nothing.
            get
            {
                if (DataLayer != null)
                {
                    return DataLayer.ArrangeDirection;
                }
                return "";
            }
            set
            {
                if (DataLayer != null)
                {
                    if (autoViewMode)
                    {
                        ViewMode = ViewMode.PageSet;
                    }
                    DataLayer.ArrangeDirection = value;
                }
            }
        }
    }
    /// <summary>
    /// A grid editor for byte-array image properties. A modal edit style gives the grid a button
    /// that calls EditValue, and the paint support shows the current image beside the value.
    /// </summary>
    public class MetafileUITypeEditor : UITypeEditor
    {
        public MetafileUITypeEditor() : base() { }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // When the edited object is a MetafileWorkLayer, its start path and image filter drive
            // the dialog, and RestoreDirectory puts the working directory back afterwards. Any
            // other object gets the user's Pictures folder and a generic all-images filter.
            MetafileWorkLayer metaFileWorkLayer = context.Instance as MetafileWorkLayer;
            FileDialog filedlg = new OpenFileDialog();
            if (metaFileWorkLayer != null)
            {
                if (!String.IsNullOrEmpty(metaFileWorkLayer.StartPath))
                {
                    filedlg.InitialDirectory = metaFileWorkLayer.StartPath;
                }
                filedlg.Filter = metaFileWorkLayer.ImageFilter;
                filedlg.FilterIndex = 1;
                filedlg.RestoreDirectory = true;
                if (filedlg.ShowDialog() == DialogResult.OK)
                {
                    // The selected file is read whole into a new array, which becomes the property
                    // value. Cancelling either dialog falls through and returns the original value
                    // unchanged.
                    using (FileStream items = new FileStream(filedlg.FileName, FileMode.Open, FileAccess.Read))
                    {
                        byte[] arrayBytes = new byte[items.Length];
                        items.Read(arrayBytes, 0, ((int)items.Length));
                        return arrayBytes;
                    }
                }
            }
            else
            {
                filedlg.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures);
                filedlg.Filter = Properties.Resources.LabelWorkLayer_AllImageFileFilter;
                filedlg.FilterIndex = 1;
                if (filedlg.ShowDialog() == DialogResult.OK)
                {
                    using (FileStream items = new FileStream(filedlg.FileName, FileMode.Open, FileAccess.Read))
                    {
                        byte[] arrayBytes = new byte[items.Length];
                        items.Read(arrayBytes, 0, ((int)items.Length));
                        return arrayBytes;
                    }
                }
            }
            return value;
        }
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override void PaintValue(System.Drawing.Design.PaintValueEventArgs e)
        {
            // Values that are not byte arrays are left unpainted. Otherwise the bytes are decoded
            // as an image, scaled into the grid's swatch, and outlined in black.
            byte[] arrayBytes = e.Value as byte[];
            if (arrayBytes != null)
            {
                Image image = Image.FromStream(new MemoryStream(arrayBytes));
                if (image != null)
                {
                    e.Graphics.DrawImage(image, e.Bounds);
                    e.Graphics.DrawRectangle(Pens.Black, e.Bounds);
                }
            }
        }
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override bool GetPaintValueSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Returning true makes the property grid call PaintValue for every value of this type.
            return true;
        }

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
    
}
