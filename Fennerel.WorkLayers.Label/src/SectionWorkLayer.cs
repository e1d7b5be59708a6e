/*
 * Keeps a section element shown on screen in step with a SectionDataLayer that holds the same
 * values in stored form, copying in both directions. Data-layer edits arrive through its
 * PropertyReplaced event and are applied to the visual properties one at a time; visual changes go
 * back through the many Changed handlers hooked in the constructors, each writing one field.
 * BuildDataLayer takes a full snapshot of the visual into the data layer, and ConstructWorkLayer
 * does the reverse when a loaded data layer must be shown. Data source fields are mirrored through
 * a TargetDataSource object, and move, rotate and similar operations are wrapped in undo begin and
 * end markers on the data layer.
 */
using System.Drawing;
using System.Windows.Forms;
using System;
using Fennerel;
using Fennerel.Undo;
using Fennerel.Forms;
using Fennerel.Forms.Drawing;
using Fennerel.DataLayers;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.VectorGraphics;
using Fennerel.Data;
using Fennerel.DataLayers.Lable;
using Fennerel.WorkLayers.Label.Properties;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 区段工作层：同步可视元素与数据层
    /// </summary>
    public class SectionWorkLayer : Fennerel.Visual.Elements.Section, IWorkLayer<SectionDataLayer>, IWorkLayer
    {
        /// <summary>
        /// True only while ConstructWorkLayer is copying data-layer values into the visual; it is
        /// read through IsConstructing.
        /// </summary>
        private bool _IsConstructing; // 是否在构造状态

        #region IWorkLayer成员

        /// <summary>
        /// The data layer this element mirrors; it may be null, and every handler below checks for
        /// that before writing to it.
        /// </summary>
        private SectionDataLayer _DataLayer; // 数据层

        /// <summary>
        /// 数据层
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public SectionDataLayer DataLayer
        {
            get { return _DataLayer; }
            set
            {
                // Compares references, so assigning the object already held does nothing: no
                // events are moved and DataLayerReplaced is not raised.
                if (ReferenceEquals(value, _DataLayer) == false)
                {   // 对象替换
                    // The event arguments are built before the field changes, so they capture the
                    // previous data layer as OldObject.
                    var e = new ObjectReplaceEventArgs<SectionDataLayer>(_DataLayer, value);

                    if (_DataLayer != null)
                    {   // 销毁旧对象的数据序列化事件
                        _DataLayer.DataSerializing -= DataLayer_DataSerializing;
                    }

                    // The old data layer is unhooked before the new one is stored. Without that, a
                    // replaced data layer would still call BuildDataLayer on this element whenever
                    // it serializes.
                    _DataLayer = value;

                    if (_DataLayer != null)
                    {   // 关联新对象的数据序列化事件
                        _DataLayer.DataSerializing += DataLayer_DataSerializing;
                    }

                    // Listeners are told of the replacement, and the PropertyReplaced subscription
                    // is moved from the old object to the new one.
                    OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// 数据层
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get { return DataLayer; }
            // The 'as' cast turns any data layer that is not a SectionDataLayer into null, so such
            // an assignment detaches the current data layer instead of failing.
            set { DataLayer = value as SectionDataLayer; }
        }

        /// <summary>
        /// Raises DataLayerReplaced with the generic IDataLayer types, then moves the
        /// PropertyReplaced handler, so from then on only the current data layer pushes edits into
        /// this element.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<SectionDataLayer> e)
        {
            if (DataLayerReplaced != null)
            {
                DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            }

            if (e.OldObject != null)
            {   // 销毁旧对象的属性替换事件
                e.OldObject.PropertyReplaced -= NewObject_PropertyReplaced;
            }

            if (e.NewObject != null)
            {   // 关联新对象的属性替换事件
                e.NewObject.PropertyReplaced += NewObject_PropertyReplaced;
            }
        }

        /// <summary>
        /// 工作层属性发生修改时同步工作层的显示属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // Edits from a data layer that has been detached in the meantime are ignored.
            if (this._DataLayer == null)
            {
                return;
            }

            // Applies one data-layer property to the visual, chosen by its exact name. Names not
            // listed here change nothing on screen.
            switch (e.PropertyName)
            {   
                // The data source fields are applied only when a TargetDataSource already exists.
                // If it does not, the change is kept only in the data layer and is copied over
                // later, when the DataSourceName case creates the target from every field.
                case "TableName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = this._DataLayer.TableName;
                        // The text shown depends on the bound data, so the element's update region
                        // is redrawn after any change to the source.
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = this._DataLayer.ConnectionString;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = this._DataLayer.DataSourceType;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceName":
                    // Clearing the name drops the current target. Example: data-layer name "" and
                    // target Name "A" gives a null TargetDataSource; the else branch then sees an
                    // empty name and creates nothing, so the element ends with no data source.
                    if (this.TargetDataSource != null && string.IsNullOrEmpty(this._DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                        this.TargetDataSource = null;
                    // A surviving target only has its name replaced; its other fields stay as they
                    // were.
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.Name = this._DataLayer.DataSourceName;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    else
                    {
                        // A new target is created only for a non-empty name, and it takes all six
                        // source fields from the data layer at once.
                        if (string.IsNullOrEmpty(_DataLayer.DataSourceName) == false)
                        {
                            this.TargetDataSource = new TargetDataSource()
                            {
                                BindingName = _DataLayer.BindingName,
                                TableName = _DataLayer.TableName,
                                ConnectionString = _DataLayer.ConnectionString,
                                TypeName = _DataLayer.DataSourceType,
                                SQLCode = _DataLayer.SQLCode,
                                Name = _DataLayer.DataSourceName,
                            };
                        }
                    }
                    break;
                case "BindingName":
                    if(this.TargetDataSource!=null)
                    {
                        this.TargetDataSource.BindingName = _DataLayer.BindingName;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = _DataLayer.SQLCode;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                // The remaining cases copy the value straight into the matching visual property,
                // converting between data-layer types and drawing types where they differ.
                case "DataFormat":
                    this.DataFormat = _DataLayer.DataFormat;
                    break;
                case "FillDataValid":
                    this.FillDataValid = _DataLayer.FillDataValid;
                    break;
                case "FontColor":
                    // Color.FromArgb throws if any component lies outside 0 to 255, so the stored
                    // components must already be in that range.
                    this.FontColor = System.Drawing.Color.FromArgb((int)_DataLayer.FontColor.A, (int)_DataLayer.FontColor.R, (int)_DataLayer.FontColor.G, (int)_DataLayer.FontColor.B);
                    break;
                case "StrokeColor":
                    this.StrokeColor = System.Drawing.Color.FromArgb((int)_DataLayer.StrokeColor.A,(int)_DataLayer.StrokeColor.R, (int)_DataLayer.StrokeColor.G, (int)_DataLayer.StrokeColor.B);
                    break;
                case "Font":
                    // The stored style integer is cast straight to FontStyle, so it must hold
                    // values of that flags enum.
                    this.Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)_DataLayer.Font.Size, (FontStyle)_DataLayer.Font.Style);
                    break;
                case "Text":
                    this.Text = this._DataLayer.Text;
                    break;
                case "IsSelected":
                    this.IsSelected = this._DataLayer.IsSelected;
                    break;
                case "IsBackground":
                    this.IsBackground = this._DataLayer.IsBackground;
                    break;
                case "IsLocked":
                    this.IsLocked = this._DataLayer.IsLocked;
                    break;
                case "TextAlignment":
                    // The stored alignment holds its enums as integers and its margins as doubles;
                    // here they are cast back to the drawing enums and to floats.
                    var fTextFormat = new AlignmentFormat();
                    fTextFormat.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)_DataLayer.TextAlignment.Horizontal;
                    fTextFormat.HorizontalBlank = (float)_DataLayer.TextAlignment.HorizontalBlank;
                    fTextFormat.Vertical = (VerticalAlignment)_DataLayer.TextAlignment.Vertical;
                    fTextFormat.VerticalBlank = (float)_DataLayer.TextAlignment.VerticalBlank;
                    TextFormat = fTextFormat;
                    break;
                case "LineType":
                    this.LineType = (LineType)_DataLayer.LineType;
                    break;
                case "LineWidth":
                    this.LineWidth = (float)_DataLayer.LineWidth;
                    break;
                case "StartPoint":
                    // The stored coordinates are used as the two values of a LengthPoint, in the
                    // same order as they are written by BuildDataLayer.
                    this.StartPoint = new Fennerel.Measurement.LengthPoint(_DataLayer.StartPoint.X, _DataLayer.StartPoint.Y);
                    break;
                case "EndPoint":
                    this.EndPoint = new Fennerel.Measurement.LengthPoint(_DataLayer.EndPoint.X, _DataLayer.EndPoint.Y);
                    break;
                case "Precision":
                    this.Precision = _DataLayer.Precision;
                    break;
                case "PrecisionOfAngle":
                    this.PrecisionOfAngle = _DataLayer.PrecisionOfAngle;
                    break;
                case "AutoAdjectFontSize":
                    this.AutoAdjectFontSize = _DataLayer.AutoAdjectFontSize;
                    break;
            }
        }

        /// <summary>
        /// 数据层替换事件
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// 构造数据层：返回一个新的空的数据层
        /// </summary>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            // The interface version returns the same new, empty SectionDataLayer as the typed
            // method below.
            return NewDataLayer();
        }

        /// <summary>
        /// 构造数据层：返回一个新的空的数据层
        /// </summary>
        public SectionDataLayer NewDataLayer()
        {
            // A fresh object with default values; nothing from this element is copied in until
            // BuildDataLayer runs.
            return new SectionDataLayer();
        }

        /// <summary>
        /// 构造数据层：将本地属性转换到数据层
        /// </summary>
        public void BuildDataLayer()
        {
            // Going through the DataLayer property, not the field, means the new object gets its
            // DataSerializing and PropertyReplaced handlers attached.
            if (DataLayer == null)
            {   // 如果没有数据层就创建默认数据层
                DataLayer = NewDataLayer();
            }

            // NewDataLayer as shown always returns an object, so this stop only applies if a
            // derived or future path leaves the data layer unset.
            if (DataLayer == null)
            {   // 如果创建默认数据层失败则不继续
                return;
            }

            // 转换内容

            DataLayer.FillDataValid = this.FillDataValid;
            DataLayer.DataFormat = this.DataFormat;
            // With a target present, its six fields are copied one for one; otherwise all six are
            // set to empty strings, so nothing is left over from an earlier binding.
            if (this.TargetDataSource != null)
            {
                DataLayer.DataSourceName = this.TargetDataSource.Name;
                DataLayer.BindingName = this.TargetDataSource.BindingName;
                DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                DataLayer.TableName = this.TargetDataSource.TableName;
                DataLayer.SQLCode = this.TargetDataSource.SQLCode;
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
            
            // Text, font, selection, alignment and lock state are copied from the base element,
            // turning the drawing types into their data-layer forms.
            DataLayer.Text = base.Text;
            DataLayer.FontColor = new DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            // The font size is stored as given, and the FontStyle flags are stored as a plain
            // integer.
            DataLayer.Font = new DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
            DataLayer.IsSelected = base.IsSelected;
            // Alignment enums are stored as integers and the margins widened to doubles, the
            // reverse of the TextAlignment case above.
            DataLayer.TextAlignment = new Alignment((int)this.TextFormat.Horizontal, (double)this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, (double)this.TextFormat.VerticalBlank);
            DataLayer.IsLocked = base.IsLocked;

            DataLayer.LineWidth = base.LineWidth;
            DataLayer.LineType = (int)base.LineType;
            DataLayer.StrokeColor = new DataLayers.Color(base.StrokeColor.A, base.StrokeColor.R, base.StrokeColor.G, base.StrokeColor.B);
            DataLayer.StartPoint = new DataLayers.Point(StartPoint.X,StartPoint.Y);
            DataLayer.EndPoint = new DataLayers.Point(EndPoint.X, EndPoint.Y);
            DataLayer.IsBackground = base.IsBackground;
            DataLayer.AutoAdjectFontSize = base.AutoAdjectFontSize;
        }

        /// <summary>
        /// 构造工作层：将数据层属性转换到本地
        /// </summary>
        public void ConstructWorkLayer()
        {
            // Copies the whole data layer into the visual, the reverse of BuildDataLayer. Any
            // exception is shown in a message box and not rethrown, so callers are not told that
            // construction failed.
            try
            {
                // The flag is set before any property is copied, so the whole copy falls inside
                // the window in which IsConstructing reads true.
                IsConstructing = true;
                // With no data layer attached, only the flag is set and cleared.
                if (DataLayer != null)
                {
                    //修正数据项名称
                    if (DataLayer.DataSourceName == "己卖出的定贝")
                    {
                        // A few exact stored names are rewritten in the data layer itself to the
                        // replacement name shown. This happens before the data source is built
                        // below, so the new target uses the rewritten name.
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

                    // These two values are copied before the data source, in the same order as at
                    // the start of BuildDataLayer.
                    this.FillDataValid = DataLayer.FillDataValid;
                    this.DataFormat = DataLayer.DataFormat;

                    // With no target yet, one is created only when the stored name is non-empty.
                    // An existing target is updated field by field instead, even with empty
                    // values, so the object and its listeners stay in place.
                    if (this.TargetDataSource == null)
                    {
                        if (string.IsNullOrEmpty(DataLayer.DataSourceName) == false)
                        {
                            this.TargetDataSource = new TargetDataSource()
                            {
                                BindingName = DataLayer.BindingName,
                                TableName = DataLayer.TableName,
                                ConnectionString = DataLayer.ConnectionString,
                                TypeName = DataLayer.DataSourceType,
                                SQLCode = DataLayer.SQLCode,
                                Name = DataLayer.DataSourceName
                            };
                        }
                    }
                    else
                    {
                        // The name is set last, after the other five fields.
                        this.TargetDataSource.BindingName      = DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName         = DataLayer.DataSourceType;
                        this.TargetDataSource.TableName        = DataLayer.TableName;
                        this.TargetDataSource.SQLCode          = DataLayer.SQLCode;
                        this.TargetDataSource.Name             = DataLayer.DataSourceName;
                    }
                    
                    // Writing through base assigns the visual properties directly rather than
                    // through any override in this class.
                    base.Text = DataLayer.Text;
                    // As elsewhere, FromArgb and the Font constructor throw on out-of-range stored
                    // values, and such an exception ends up in the catch below.
                    base.FontColor = System.Drawing.Color.FromArgb((int)DataLayer.FontColor.A, (int)DataLayer.FontColor.R, (int)DataLayer.FontColor.G, (int)DataLayer.FontColor.B);
                    base.Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (System.Drawing.FontStyle)DataLayer.Font.Style);
                    base.IsSelected = DataLayer.IsSelected;

                    base.StrokeColor = System.Drawing.Color.FromArgb((int)DataLayer.StrokeColor.A, (int)DataLayer.StrokeColor.R, (int)DataLayer.StrokeColor.G,(int)DataLayer.StrokeColor.B);
                    base.LineWidth = (float)DataLayer.LineWidth;
                    base.LineType = (LineType)DataLayer.LineType;
                    base.IsLocked = DataLayer.IsLocked;

                    // The alignment is rebuilt from its integer and double form, the same
                    // conversion as in the TextAlignment case.
                    var fTextFormat = new AlignmentFormat();
                    fTextFormat.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    fTextFormat.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    fTextFormat.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    fTextFormat.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    base.TextFormat = fTextFormat;

                    base.IsBackground = DataLayer.IsBackground;
                    base.StartPoint = new Fennerel.Measurement.LengthPoint(DataLayer.StartPoint.X, DataLayer.StartPoint.Y);
                    base.EndPoint = new Fennerel.Measurement.LengthPoint(DataLayer.EndPoint.X, DataLayer.EndPoint.Y);

                    base.PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    base.Precision = DataLayer.Precision;
                    base.AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                }
                // This reset is not reached when an exception is thrown above.
                IsConstructing = false;
            }
            catch (Exception ex)
            {
                // The exception's message is the only report shown to the user.
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="location">起始位置</param>
        public SectionWorkLayer(PointF location, bool bCreate)
            : base(location, true)
        {
            // The data layer is built from the base element's starting state before any handler is
            // attached, so this first snapshot raises no per-property writes from this class.
            BuildDataLayer();

            //构建链接事件
            this.TextChanged += WordSection_TextChanged;
            // Each Changed event from the visual is wired to a handler that writes that one
            // property into the data layer. Together with the data layer's PropertyReplaced, this
            // keeps both sides in step after construction.
            this.FontChanged += WorkSection_FontChanged ;
            this.FontColorChanged += WorkSection_FontColorChanged;
            this.IsSelectedChanged += SectionWorkLayer_IsSelectedChanged;
            this.IsBackgroundChanged += SectionWorkLayer_IsBackgroundChanged;
            this.IsLockedChanged += SectionWorkLayer_IsLockedChanged;
            this.TextFormatChanged += SectionWorkLayer_TextFormatChanged;
            this.StrokeColorChanged += SectionWorkLayer_StrokeColorChanged;
            this.LineWidthChanged   += SectionWorkLayer_LineWidthChanged;
            this.LineTypeChanged    += SectionWorkLayer_LineTypeChanged;
            this.StartPointChanged += SectionWorkLayer_StartPointChanged;
            this.EndPointChanged += SectionWorkLayer_EndPointChanged;
            this.IsCreatingChanged += SectionWorkLayer_IsCreatingChanged;

            // Changes to the data source and to Precision and PrecisionOfAngle reach the data
            // layer only through these handlers.
            this.DataSourceChanged += SectionWorkLayer_DataSourceChanged;
            this.FillDataValidChanged += SectionWorkLayer_FillDataValidChanged;
            this.DataFormatChanged += SectionWorkLayer_DataFormatChanged;
            this.PrecisionChanged += SectionWorkLayer_PrecisionChanged;
            this.PrecisionOfAngleChanged += SectionWorkLayer_PrecisionOfAngleChanged;

            this.AutoAdjectFontSizeChanged += SectionWorkLayer_AutoAdjectFontSizeChanged;
        }

        /// <summary>
        /// Like the handlers that follow, this copies one visual value into the data layer and does
        /// nothing when none is attached.
        /// </summary>
        private void SectionWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
            }
        }

        private void SectionWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
            }
        }

        private void SectionWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Precision = this.Precision;
            }
        }

        private void SectionWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.DataFormat = this.DataFormat;
            }
        }

        private void SectionWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillDataValid = this.FillDataValid;
            }
        }

        /// <summary>
        /// Moves the inner DataSourceChanged listener from the old target to the new one before the
        /// base class handles the replacement, so only the current target can trigger an update of
        /// the data layer.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
        {
            // Without this step, a replaced target that changes later would still overwrite the
            // data layer's source fields.
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= NewObject_DataSourceChanged;
            }

            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += NewObject_DataSourceChanged;
            }

            // The base class runs after the listeners have been moved.
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Runs when the target's inner data source is swapped, and copies the target's fields into
        /// the data layer again.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Runs when the TargetDataSource object itself changes, whether it is replaced or cleared.
        /// </summary>
        private void SectionWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Removes the listener from the current target so that target no longer calls back into
        /// this element once it is disposed.
        /// </summary>
        public override void Dispose()
        {
            // 销毁侦听器
            if (TargetDataSource != null)
            {
                TargetDataSource.DataSourceChanged -= NewObject_DataSourceChanged;
            }

            base.Dispose();
        }

        /// <summary>
        /// Writes all six source fields into the data layer as a single group marked for undo.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (DataLayer == null)
            {
                return;
            }

            // A null target clears every field to an empty string, the same as BuildDataLayer
            // does.
            if (this.TargetDataSource != null)
            {
                // Every field write falls between HandUndoBegin and HandUndoEnd, which use the
                // same description and UndoMode.Optimize, so the six changes are marked as one
                // operation. Both branches must keep this begin and end pairing.
                DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Optimize));

                DataLayer.DataSourceName = this.TargetDataSource.Name;
                DataLayer.BindingName = this.TargetDataSource.BindingName;
                DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                DataLayer.TableName = this.TargetDataSource.TableName;
                DataLayer.SQLCode = this.TargetDataSource.SQLCode;

                DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Optimize));
            }
            else
            {
                // The clearing branch uses the same undo pairing and the same description as the
                // copying branch.
                DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Optimize));

                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";

                DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Optimize));
            }
        }

        /// <summary>
        /// When the creating state changes, the data layer is rebuilt from the whole visual in one
        /// step rather than field by field.
        /// </summary>
        private void SectionWorkLayer_IsCreatingChanged(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        /// <summary>
        /// The enum is stored as its integer value, which the LineType case casts back.
        /// </summary>
        private void SectionWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.LineType = (int)base.LineType;
            }
        }

        private void SectionWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The float width is widened to double for storage, and the LineWidth case narrows
                // it again.
                DataLayer.LineWidth = (double)base.LineWidth;
            }
        }

        private void SectionWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The color is stored as its four components. FromArgb accepts them back unchanged
                // because they come from an existing Color.
                DataLayer.StrokeColor = new DataLayers.Color(base.StrokeColor.A, base.StrokeColor.R, base.StrokeColor.G, base.StrokeColor.B);
            }
        }

        private void SectionWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The same conversion as in BuildDataLayer: enums to integers, margins to doubles.
                var fTextAlignment = new Alignment((int)this.TextFormat.Horizontal, (double)this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, (double)this.TextFormat.VerticalBlank);
                DataLayer.TextAlignment = fTextAlignment;
            }
        }

        private void SectionWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsLocked = this.IsLocked;
            }
        }

        private void WorkSection_FontColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FontColor = new DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            }
        }


        /// <summary>
        /// Closes the undo group opened in OnOperateStart for the same command and description.
        /// Commands not listed here open no group and close none.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            // The base class finishes the operation first, so any changes it makes fall inside the
            // group before it is closed.
            base.OnOperateEnd(e);
            if (DataLayer != null)
            {
                // This list of command names must stay the same as the one in OnOperateStart, or a
                // group would be opened and never closed, or closed without being opened.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.Normal));
                        break;
                    case "Control":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.Normal));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.Normal));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Normal));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.Normal));
                        break;
                    case "Shear":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.Normal));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.Normal));
                        break;
                }
            }
        }

        /// <summary>
        /// Once an operation is over, the start and end points are written into the data layer,
        /// after the base class has applied its final geometry.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            if (DataLayer != null)
            {
                // Both endpoints are written, whichever of them moved during the operation.
                DataLayer.StartPoint = new DataLayers.Point(base.StartPoint.X, base.StartPoint.Y);
                DataLayer.EndPoint = new DataLayers.Point(base.EndPoint.X, base.EndPoint.Y);
            }
        }

        /// <summary>
        /// Opens an undo group on the data layer for the seven transform commands, so the changes
        /// made during a move, rotate or similar operation are marked as one step.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            // With no data layer attached, no group is opened, and OnOperateEnd then closes none.
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.Normal));
                        break;
                    case "Control":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.Normal));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.Normal));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Normal));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.Normal));
                        break;
                    case "Shear":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.Normal));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.Normal));
                        break;
                }
            }

            // The base class starts the operation only after the group is open, so its first
            // changes are already inside it.
            base.OnOperateStart(e);
        }

        /// <summary>
        /// Stores the font family name, its size widened to double, and its style flags as an
        /// integer.
        /// </summary>
        private void WorkSection_FontChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Font = new DataLayers.Font(base.Font.Name, (double)base.Font.Size, (int)base.Font.Style);
            }
        }

        /// <summary>
        /// The parameterless constructor builds the data layer and wires the same set of handlers
        /// as the constructor that takes a location.
        /// </summary>
        public SectionWorkLayer()
        {
            // As in the other constructor, the snapshot is taken before the handlers are attached.
            BuildDataLayer();

            //构建链接事件
            this.TextChanged += WordSection_TextChanged;
            this.FontChanged += WorkSection_FontChanged;
            this.FontColorChanged += WorkSection_FontColorChanged;
            this.IsSelectedChanged += SectionWorkLayer_IsSelectedChanged;
            this.IsBackgroundChanged += SectionWorkLayer_IsBackgroundChanged;
            this.IsLockedChanged += SectionWorkLayer_IsLockedChanged;
            this.TextFormatChanged += SectionWorkLayer_TextFormatChanged;
            this.StrokeColorChanged += SectionWorkLayer_StrokeColorChanged;
            this.LineWidthChanged += SectionWorkLayer_LineWidthChanged;
            this.LineTypeChanged += SectionWorkLayer_LineTypeChanged;
            this.StartPointChanged += SectionWorkLayer_StartPointChanged;
            this.EndPointChanged += SectionWorkLayer_EndPointChanged;
            this.IsCreatingChanged += SectionWorkLayer_IsCreatingChanged;

            this.DataSourceChanged += SectionWorkLayer_DataSourceChanged;
            this.FillDataValidChanged += SectionWorkLayer_FillDataValidChanged;
            this.DataFormatChanged += SectionWorkLayer_DataFormatChanged;
            this.PrecisionChanged += SectionWorkLayer_PrecisionChanged;
            this.PrecisionOfAngleChanged += SectionWorkLayer_PrecisionOfAngleChanged;

            this.AutoAdjectFontSizeChanged += SectionWorkLayer_AutoAdjectFontSizeChanged;

        }

        /// <summary>
        /// Rebuilds the data layer from the visual just before it serializes, so the saved values
        /// match what is shown, including any change that no handler copied over.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        /// <summary>
        /// The coordinates are stored as a data-layer Point. NotifyOperateOver writes the same
        /// values again once an operation ends.
        /// </summary>
        private void SectionWorkLayer_EndPointChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.EndPoint = new DataLayers.Point(base.EndPoint.X, base.EndPoint.Y);
            }
        }

        /// <summary>
        /// Mirrors the handler above for the start point.
        /// </summary>
        private void SectionWorkLayer_StartPointChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.StartPoint = new DataLayers.Point(base.StartPoint.X, base.StartPoint.Y);
            }
        }

        /// <summary>
        /// The background flag is copied as it is; the IsBackground case applies it back the other
        /// way.
        /// </summary>
        private void SectionWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = base.IsBackground;
            }
        }

        /// <summary>
        /// Selection state is part of the data layer too, so selecting the element changes its
        /// stored state.
        /// </summary>
        private void SectionWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsSelected = base.IsSelected;
            }
        }

        /// <summary>
        /// Only the text is copied. The data-bound values are kept separately in the data source
        /// fields.
        /// </summary>
        private void WordSection_TextChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Text = base.Text;
            }
        }


        /// <summary>
        /// Hidden from property grids; it can be set only inside this class, by ConstructWorkLayer.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsConstructing
        {
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }
    }
}
