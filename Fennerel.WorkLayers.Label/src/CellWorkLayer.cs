/*
 * Keeps a label cell and its CellDataLayer mirrored in both directions. Each change event the cell
 * raises copies that one property onto the data layer. Each PropertyReplaced event from the data
 * layer copies the named property back onto the cell, including its TargetDataSource.
 * BuildDataLayer pushes the whole cell state into the data layer; it runs at construction and
 * again whenever the data layer raises DataSerializing. ConstructWorkLayer does the reverse and
 * loads every property from the data layer into the cell. The DataLayer setter moves the
 * DataSerializing and PropertyReplaced subscriptions whenever the layer object is replaced.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using Fennerel.Visual.Elements;
using Fennerel;
using Fennerel.DataLayers.Lable;
using Fennerel.DataLayers;
using Fennerel.Forms.Drawing;
using Fennerel.Data;

namespace Fennerel.WorkLayers.Label
{
    public class CellWorkLayer : Fennerel.Visual.Elements.TextLinksCell, Fennerel.WorkLayers.IWorkLayer<CellDataLayer>
    {
        /// <summary>
        /// Backing field for DataLayer; assign through the property so the event subscriptions move
        /// with it.
        /// </summary>
        CellDataLayer _DataLayer = null;
        /// <summary>
        /// Backing field for IsConstructing, which ConstructWorkLayer sets to true while it copies
        /// data-layer values into the cell.
        /// </summary>
        bool _IsConstructing = false;

        public CellWorkLayer(float width)
            : base(width)
        {
            // Runs before the change handlers below are attached, so setting up the layer does not
            // echo through them. The DataLayer setter it calls already hooks DataSerializing and
            // PropertyReplaced.
            BuildDataLayer();

            // The cell-to-layer handlers; this list is the same in both constructors, so a new
            // synchronised property must be added to both.
            this.TextChanged += new EventHandler(WordText_TextChanged);
            this.FontChanged += new EventHandler(WorkText_FontChanged);
            this.FontColorChanged += new EventHandler(WorkText_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(CellWorkLayer_IsSelectedChanged);
            this.WidthChanged += new EventHandler(CellWorkLayer_WidthChanged);
            this.BackgroundColorChanged += new EventHandler(CellWorkLayer_BackgroundColorChanged);
            this.FormatChanged += new EventHandler(CellWorkLayer_FormatChanged);
            this.IsBackgroundChanged += new EventHandler(CellWorkLayer_IsBackgroundChanged);
            this.TargetDataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(CellWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(CellWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(CellWorkLayer_DataFormatChanged);
        }

        private void CellWorkLayer_BackgroundColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The data layer has its own Color type, so the four ARGB channels are copied one
                // by one instead of passing the System.Drawing value.
                DataLayer.BackgroundColor = new Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            }
        }

        private void WorkText_FontColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // Same channel-by-channel copy as the background colour.
                DataLayer.FontColor = new Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            }
        }

        private void WorkText_FontChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // FontStyle flags travel as an int, so combined styles survive; Bold|Italic
                // becomes 3 and is cast back to FontStyle on the return path.
                DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
            }
        }

        /// <summary>
        /// Parameterless counterpart of the width constructor; the same initialisation and handler
        /// hooks, with the base default width.
        /// </summary>
        public CellWorkLayer()
        {
            BuildDataLayer();

            this.TextChanged += new EventHandler(WordText_TextChanged);
            this.FontChanged += new EventHandler(WorkText_FontChanged);
            this.FontColorChanged += new EventHandler(WorkText_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(CellWorkLayer_IsSelectedChanged);
            this.WidthChanged += new EventHandler(CellWorkLayer_WidthChanged);
            this.BackgroundColorChanged += new EventHandler(CellWorkLayer_BackgroundColorChanged);
            this.FormatChanged += new EventHandler(CellWorkLayer_FormatChanged);
            this.IsBackgroundChanged += new EventHandler(CellWorkLayer_IsBackgroundChanged);
            this.TargetDataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(CellWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(CellWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(CellWorkLayer_DataFormatChanged);
        }

        /// <summary>
        /// Rebuilding before serialisation writes the cell's current state into the data layer, so
        /// the saved data matches what is shown even if an earlier change was missed.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        /// <summary>
        /// Each of these handlers is a no-op while DataLayer is null, which happens after the layer
        /// is replaced with null.
        /// </summary>
        private void CellWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.DataFormat = this.DataFormat;
            }
        }

        private void CellWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillDataValid = this.FillDataValid;
            }
        }

        /// <summary>
        /// Moves the DataSourceChanged subscription from the old target to the new one before the
        /// base handling runs. Replacing the target and changing the source inside the same target
        /// both end in UpdateDataLayerDataSource.
        /// </summary>
        protected override void OnTargetDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
        {
            if (e.OldObject != null)
            {
                // Removing a freshly created delegate works because delegates compare equal by
                // target and method.
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }
            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            base.OnTargetDataSourceChanged(e);
        }

        /// <summary>
        /// Raised by the current TargetDataSource when its inner data source is swapped.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Wired to TargetDataSourceChanged in the constructors; it fires when the whole target
        /// object is replaced.
        /// </summary>
        private void CellWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Detaches from the current target so the target no longer holds a reference back to this
        /// cell after disposal.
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
        /// Copies the six data-source fields from TargetDataSource into the data layer. If there is
        /// no target, it writes empty strings instead. Either way, the six assignments sit between
        /// HandUndoBegin and HandUndoEnd, which carry the same SetDataSource operation info.
        /// </summary>
        void UpdateDataLayerDataSource()
        {
            if (DataLayer == null)
            {
                return;
            }

            if (this.TargetDataSource != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Normal));
                DataLayer.DataSourceName = this.TargetDataSource.Name;
                DataLayer.BindingName = this.TargetDataSource.BindingName;
                DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                DataLayer.TableName = this.TargetDataSource.TableName;
                DataLayer.SQLCode = this.TargetDataSource.SQLCode;
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Normal));
            }
            else
            {
                // With no target, all six fields are blanked, not left stale, so the data layer
                // reports no data source.
                DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Normal));
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
                DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// The remaining cell-to-layer handlers each copy one value. Format and colour values are
        /// converted to the data-layer types.
        /// </summary>
        private void CellWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = this.IsBackground;
            }
        }

        private void CellWorkLayer_FormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // Alignment enums are stored as ints together with their blank (margin) values;
                // the TextFormat case below casts them back.
                DataLayer.TextFormat = new Fennerel.DataLayers.Alignment((int)this.Format.Horizontal, this.Format.HorizontalBlank, (int)this.Format.Vertical, this.Format.VerticalBlank);
            }
        }

        private void CellWorkLayer_WidthChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Width = this.Width;
            }
        }

        private void CellWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsSelected = this.IsSelected;
            }
        }

        private void WordText_TextChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Text = this.Text;
            }
        }

        /// <summary>
        /// Hidden from property grids; this is the model object behind the cell, not a
        /// user-editable property.
        /// </summary>
        [Browsable(false)]
        public CellDataLayer DataLayer
        {
            get
            {
                return this._DataLayer;
            }
            set
            {
                // Assigning the same instance does nothing, so subscriptions are never doubled.
                if (value != this._DataLayer)
                {
                    ObjectReplaceEventArgs<CellDataLayer> e = new ObjectReplaceEventArgs<CellDataLayer>(this._DataLayer, value);

                    // The old layer is unhooked before the field changes, so a replaced layer no
                    // longer triggers a rebuild of this cell's state.
                    if (this._DataLayer != null)
                    {
                        this._DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
                    }

                    this._DataLayer = value;

                    if (this._DataLayer != null)
                    {
                        this._DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);
                    }

                    // Raised after the field is updated, so listeners reading DataLayer already
                    // see the new object.
                    OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// Re-raises the replacement as IDataLayer for IWorkLayer listeners. It then moves the
        /// PropertyReplaced subscription that drives the layer-to-cell sync.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<CellDataLayer> e)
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
        /// Layer-to-cell direction: the name of the data-layer property that changed selects which
        /// cell property is refreshed. Names not listed here are ignored.
        /// </summary>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (this._DataLayer == null) return;

            switch (e.PropertyName)
            {
                case "FillDataValid":
                    this.FillDataValid = _DataLayer.FillDataValid;
                    break;
                case "DataFormat":
                    this.DataFormat = _DataLayer.DataFormat;
                    break;
                case "DataSourceName":
                    // Clearing the name on the data layer clears the cell's target. For example, a
                    // target named Orders with an empty layer name sets TargetDataSource to null.
                    // The code below then stops at the empty-name check.
                    if (this.TargetDataSource != null && string.IsNullOrEmpty(_DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                        this.TargetDataSource = null;
                    // With a target kept, only its Name is updated in place, and the cell is asked
                    // to redraw.
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.Name = _DataLayer.DataSourceName;
                        this.OnVisualUpdate(EventArgs.Empty);
                    }
                    else
                    {
                        // With no target and no name, there is nothing to bind, so
                        // TargetDataSource stays null.
                        if (string.IsNullOrEmpty(this.DataLayer.DataSourceName)) break;

                        // A new name with no target builds a fresh TargetDataSource from all six
                        // layer fields, so the other fields the layer already holds are not lost.
                        TargetDataSource newTargetDataSource = new TargetDataSource();

                        newTargetDataSource.BindingName = this._DataLayer.BindingName;
                        newTargetDataSource.TableName = this._DataLayer.TableName;
                        newTargetDataSource.ConnectionString = this._DataLayer.ConnectionString;
                        newTargetDataSource.TypeName = this._DataLayer.DataSourceType;
                        newTargetDataSource.SQLCode = this._DataLayer.SQLCode;
                        newTargetDataSource.Name = this._DataLayer.DataSourceName;
                        this.TargetDataSource = newTargetDataSource;
                    }
                    break;
                // The other data-source fields only update an existing target; without one they
                // are ignored until a DataSourceName arrives.
                case "BindingName":
                    if (this.TargetDataSource != null)
                    {
                        TargetDataSource.BindingName = this.DataLayer.BindingName;
                        this.OnVisualUpdate(EventArgs.Empty);
                    }
                    break;
                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.OnVisualUpdate(EventArgs.Empty);
                    }
                    break;
                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.OnVisualUpdate(EventArgs.Empty);
                    }
                    break;
                case "TableName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.OnVisualUpdate(EventArgs.Empty);
                    }
                    break;
                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.OnVisualUpdate(EventArgs.Empty);
                    }
                    break;
                case "BackgroundColor":
                    // The colour, font and alignment cases convert data-layer types back to
                    // System.Drawing and Forms types, reversing the conversions in the change
                    // handlers.
                    this.BackgroundColor = System.Drawing.Color.FromArgb(_DataLayer.BackgroundColor.A, _DataLayer.BackgroundColor.R, _DataLayer.BackgroundColor.G, _DataLayer.BackgroundColor.B);
                    break;
                case "Text":
                    this.Text = _DataLayer.Text;
                    break;
                case "FontColor":
                    this.FontColor = System.Drawing.Color.FromArgb(_DataLayer.FontColor.A, _DataLayer.FontColor.R, _DataLayer.FontColor.G, _DataLayer.FontColor.B);
                    break;
                case "Font":
                    this.Font = new System.Drawing.Font(_DataLayer.Font.FamilyName, (float)_DataLayer.Font.Size, (System.Drawing.FontStyle)_DataLayer.Font.Style);
                    break;
                case "IsSelected":
                    this.IsSelected = _DataLayer.IsSelected;
                    break;
                case "Width":
                    this.Width = _DataLayer.Width;
                    break;
                case "TextFormat":
                    // The alignment values are rebuilt into a new AlignmentFormat, then assigned
                    // to Format as a whole.
                    AlignmentFormat format = new AlignmentFormat();

                    format.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)_DataLayer.TextFormat.Horizontal;
                    format.HorizontalBlank = (float)_DataLayer.TextFormat.HorizontalBlank;
                    format.Vertical = (VerticalAlignment)_DataLayer.TextFormat.Vertical;
                    format.VerticalBlank = (float)_DataLayer.TextFormat.VerticalBlank;
                    this.Format = format;
                    break;
                case "IsBackground":
                    this.IsBackground = _DataLayer.IsBackground;
                    break;
            }
        }

        /// <summary>
        /// Factory used by BuildDataLayer and by the explicit IWorkLayer.NewDataLayer.
        /// </summary>
        public CellDataLayer NewDataLayer()
        {
            return new CellDataLayer();
        }

        /// <summary>
        /// Cell-to-layer full copy: it creates the layer if missing, then overwrites every
        /// synchronised field from the cell's current values. IsSelected is not among the copied
        /// fields.
        /// </summary>
        public void BuildDataLayer()
        {
            // Creating through the DataLayer setter ensures the new layer gets the DataSerializing
            // and PropertyReplaced hooks.
            if (this.DataLayer == null)
            {
                this.DataLayer = this.NewDataLayer();
            }
            if (this.DataLayer == null) return;

            this.DataLayer.FillDataValid = this.FillDataValid;
            this.DataLayer.DataFormat = this.DataFormat;
            // Same six-field mapping as UpdateDataLayerDataSource, without the undo bracketing.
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
            // Same conversions as the individual change handlers; it uses the data-layer Color and
            // Font types and ints for the enums.
            this.DataLayer.BackgroundColor = new Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            this.DataLayer.Text = this.Text;
            this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
            this.DataLayer.Width = this.Width;
            this.DataLayer.TextFormat = new Fennerel.DataLayers.Alignment((int)this.Format.Horizontal, this.Format.HorizontalBlank, (int)this.Format.Vertical, this.Format.VerticalBlank);
            this.DataLayer.IsBackground = this.IsBackground;
        }

        /// <summary>
        /// Layer-to-cell full load, the counterpart of BuildDataLayer. It reads every stored value,
        /// including IsSelected, from the data layer into the cell. IsConstructing is true while it
        /// runs.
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
                    // Three specific stored names are rewritten to replacement names before a
                    // target is created from them; the first two map to the same replacement.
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
                    // With no target, a non-empty stored name creates one from the six layer
                    // fields; an empty name leaves the cell unbound. An existing target is updated
                    // in place and keeps its identity and subscriptions.
                    if (this.TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            TargetDataSource newTargetDataSource = new TargetDataSource();
                            newTargetDataSource.BindingName = this._DataLayer.BindingName;
                            newTargetDataSource.TableName = this._DataLayer.TableName;
                            newTargetDataSource.ConnectionString = this._DataLayer.ConnectionString;
                            newTargetDataSource.TypeName = this._DataLayer.DataSourceType;
                            newTargetDataSource.SQLCode = this._DataLayer.SQLCode;
                            newTargetDataSource.Name = this._DataLayer.DataSourceName;
                            this.TargetDataSource = newTargetDataSource;
                        }
                    }
                    else
                    {
                        this.TargetDataSource.BindingName = this._DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = this._DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = this._DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = this._DataLayer.TableName;
                        this.TargetDataSource.SQLCode = this._DataLayer.SQLCode;
                        this.TargetDataSource.Name = this._DataLayer.DataSourceName;
                    }
                    // Setting these cell properties fires the cell's change events, so the
                    // handlers write each value back onto the same data layer.
                    this.Text = this.DataLayer.Text;
                    this.BackgroundColor = System.Drawing.Color.FromArgb(this.DataLayer.BackgroundColor.A, this.DataLayer.BackgroundColor.R, this.DataLayer.BackgroundColor.G, this.DataLayer.BackgroundColor.B);
                    this.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (System.Drawing.FontStyle)this.DataLayer.Font.Style);
                    this.IsSelected = this.DataLayer.IsSelected;
                    this.Width = this.DataLayer.Width;
                    // The alignment values are rebuilt here the same way as in the TextFormat case
                    // above.
                    Fennerel.Forms.Drawing.AlignmentFormat format = new AlignmentFormat();

                    format.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextFormat.Horizontal;
                    format.HorizontalBlank = (float)this.DataLayer.TextFormat.HorizontalBlank;
                    format.Vertical = (VerticalAlignment)this.DataLayer.TextFormat.Vertical;
                    format.VerticalBlank = (float)this.DataLayer.TextFormat.VerticalBlank;
                    this.Format = format;
                    this.IsBackground = this.DataLayer.IsBackground;
                }

                // Reset only at the end of the try block, after every property has been loaded.
                this.IsConstructing = false;
            }
            catch (Exception error)
            {
                // Any exception during loading is shown in a message box instead of being thrown
                // to the caller.
                MessageBox.Show(error.Message);
            }
        }

        /// <summary>
        /// Explicit IWorkLayer implementation that forwards to the typed DataLayer property.
        /// </summary>
        IDataLayer Fennerel.WorkLayers.IWorkLayer.DataLayer
        {
            get { return this.DataLayer; }
            // The as cast turns a data layer of any other type into null, which detaches the
            // current layer.
            set { this.DataLayer = value as CellDataLayer; }
        }

        /// <summary>
        /// Raised from OnDataLayerReplaced with both the old and the new layer passed as
        /// IDataLayer.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// Non-generic IWorkLayer version of the typed factory above.
        /// </summary>
        IDataLayer Fennerel.WorkLayers.IWorkLayer.NewDataLayer()
        {
            return NewDataLayer();
        }

        /// <summary>
        /// The setter is private, so only ConstructWorkLayer changes this flag.
        /// </summary>
        [Browsable(false)]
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
    }
}
