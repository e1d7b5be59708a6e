/*
 * Keeps a stored data layer record and the ellipse visual in step, copying whole states in both
 * directions and single fields from record to visual. The DataLayer property swaps the record,
 * moving the DataSerializing and PropertyReplaced subscriptions from the outgoing record to the
 * incoming one and then raising DataLayerReplaced. BuildDataLayer copies every visual field into
 * the record, creating the record on first use, and it runs again each time the current record
 * starts to serialize. ConstructWorkLayer goes the other way after a record has been filled, and
 * NewObject_PropertyReplaced applies one record field at a time to the visual by matching the
 * property name.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Fennerel.Data;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.Forms;
using Fennerel.Forms.Drawing;
using Fennerel.DataLayers.Lable;
using Fennerel.Measurement;


namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标注层数据序列化范例。
    /// </summary>
    public partial class EllipseWorkLayer
    {
        /// <summary>
        /// True only while ConstructWorkLayer is copying values from the data layer into this
        /// object.
        /// </summary>
        private bool _IsConstructing;

        /// <summary>
        /// 获取数据层对象。
        /// </summary>
        [Browsable(false)]
        public EllipseDataLayer DataLayer
        {
            get { return _DataLayer; }
            set
            {
                // Assigning the record that is already held does nothing, so its handlers are
                // never added a second time.
                if (value != _DataLayer)
                {
                    // The arguments are built before the field changes, so OldObject is the
                    // outgoing record; replacing record A with B gives OldObject A and NewObject
                    // B, and assigning null gives NewObject null.
                    var e = new ObjectReplaceEventArgs<EllipseDataLayer>(_DataLayer, value);
                    if (_DataLayer != null)
                    {
                        // Unhooking first means only the current record triggers BuildDataLayer
                        // when it serializes; a detached record would otherwise keep writing this
                        // visual's state into itself.
                        _DataLayer.DataSerializing -= DataLayer_DataSerializing;
                    }
                    _DataLayer = value;
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing += DataLayer_DataSerializing;
                    }

                    // The PropertyReplaced subscription is moved inside OnDataLayerReplaced, so by
                    // the time the setter returns both subscriptions follow the new record.
                    OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// Just before the data layer is serialized, every field is refreshed from the visual, so a
        /// stored file reflects the current state even when a change event was missed.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        /// <summary>
        /// 获取或设置数据层对象改变发生后的事件。
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<DataLayers.IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// 当 <see cref="DataLayer"/> 属性值发生改变后将发生 <see cref="DataLayerReplaced"/> 事件。
        /// </summary>
        /// <param name="e">一个 <see cref="Fennerel.ObjectReplaceEventArgs&lt;IDataLayer&gt;"/> 实例。新旧数据层对象。</param>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<EllipseDataLayer> e)
        {
            //触发事件。
            if (DataLayerReplaced != null)
            {
                // Listeners run before the PropertyReplaced subscription is moved, so a field they
                // change on the new record during this event is not yet applied to the visual. The
                // arguments carry the same two objects, retyped to IDataLayer.
                DataLayerReplaced(this,
                    new ObjectReplaceEventArgs<DataLayers.IDataLayer>(e.OldObject, e.NewObject));
            }

            //添加事件处理程序。
            if (e.OldObject != null)
            {
                // Removing with a freshly created delegate works because delegates for the same
                // method on the same instance compare equal.
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }
        }

        /// <summary>
        /// The reverse direction: a property replaced on the data layer, for example by an undo, is
        /// applied to the visual. Property names are matched as literal strings and unknown names
        /// are ignored.
        /// </summary>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // Values below are read from the current record through DataLayer, not from the
            // sender.
            if (_DataLayer == null)
                return;

            // Names are compared as exact, case-sensitive strings; if a record property is
            // renamed, its changes silently stop reaching the visual.
            switch (e.PropertyName)
            {
                case "AutoAdjectFontSize":
                    {
                        base.AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                        break;
                    }
                case "Precision":
                    {
                        base.Precision = DataLayer.Precision;
                        break;
                    }
                case "PrecisionOfAngle":
                    {
                        base.PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                        break;
                    }
                // Data source fields change the bound target in place only when a target exists;
                // otherwise, except for DataSourceName, the value stays in the data layer alone.
                case "TableName":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.TableName = DataLayer.TableName;

                            //通知视觉改变。
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "ConnectionString":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;

                            //通知视觉改变。
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "DataSourceType":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.TypeName = DataLayer.DataSourceType;

                            //通知视觉改变。
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "DataSourceName":
                    {
                        // Only a switch from a non-empty name to an empty one drops the target.
                        // Example: target named A and stored name empty, so the target is cleared
                        // and, with an empty name, no new one is made; target A and stored name B
                        // renames the target in place; no target and stored name B builds a new
                        // target.
                        if (this.TargetDataSource != null && string.IsNullOrEmpty(DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                            this.TargetDataSource = null;
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.Name = DataLayer.DataSourceName;

                            //通知视觉改变。
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                        else
                        {
                            //有必要产生目标数据源。
                            if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
                            {
                                // The new target takes all six stored source fields, so the other
                                // five must already be in the record when DataSourceName arrives;
                                // with no target, their own cases stored them nowhere else.
                                TargetDataSource target = new TargetDataSource();
                                target.BindingName = DataLayer.BindingName;
                                target.TableName = DataLayer.TableName;
                                target.ConnectionString = DataLayer.ConnectionString;
                                target.TypeName = DataLayer.DataSourceType;
                                target.SQLCode = DataLayer.SQLCode;
                                // Name is set after the other five fields.
                                target.Name = DataLayer.DataSourceName;
                                this.TargetDataSource = target;
                            }
                        }

                        break;
                    }
                case "BindingName":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.BindingName = DataLayer.BindingName;

                            //通知视觉改变。
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "SQLCode":
                    {
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.SQLCode = DataLayer.SQLCode;

                            //通知视觉改变。
                            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    }
                case "FillDataValid":
                    {
                        this.FillDataValid = DataLayer.FillDataValid;
                        break;
                    }
                case "DataFormat":
                    {
                        this.DataFormat = DataLayer.DataFormat;
                        break;
                    }
                case "FillColor":
                    {
                        // Color.FromArgb throws ArgumentException when any part lies outside 0 to
                        // 255, and nothing here catches it, so the exception reaches whatever
                        // raised PropertyReplaced.
                        this.FillColor = Color.FromArgb(DataLayer.FillColor.A,
                            DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B);
                        break;
                    }
                case "StrokeColor":
                    {
                        this.StrokeColor = Color.FromArgb(DataLayer.StrokeColor.A,
                            DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B);
                        break;
                    }
                case "FontColor":
                    {
                        this.FontColor = Color.FromArgb(DataLayer.FontColor.A,
                            DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
                        break;
                    }
                case "Font":
                    {
                        // The stored int is cast to FontStyle flags, so 3 becomes Bold and Italic
                        // together. This Font constructor measures the size in points and throws
                        // for a size of zero or less.
                        this.Font = new System.Drawing.Font(DataLayer.Font.FamilyName,
                            (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
                        break;
                    }
                case "Text":
                    {
                        this.Text = DataLayer.Text;
                        break;
                    }
                case "Origin":
                    {
                        // Geometry cases request a full redraw of the visual region after
                        // assignment; colour, font and lock cases do not.
                        this.Origin = new LengthPoint(DataLayer.Origin.X, DataLayer.Origin.Y);

                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(),
                            true, true, true));
                        break;
                    }
                case "LongAxesRadii":
                    {
                        this.LongAxesRadii = DataLayer.LongAxesRadii;

                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(),
                            true, true, true));
                        break;
                    }
                case "ShortAxesRadii":
                    {
                        this.ShortAxesRadii = DataLayer.ShortAxesRadii;

                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(),
                            true, true, true));
                        break;
                    }
                case "IsSelected":
                    {
                        this.IsSelected = DataLayer.IsSelected;

                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(),
                            true, true, true));
                        break;
                    }
                case "Angle":
                    {
                        this.Angle = DataLayer.Angle;

                        OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(),
                            true, true, true));
                        break;
                    }
                case "IsBackground":
                    {
                        this.IsBackground = DataLayer.IsBackground;
                        break;
                    }
                case "IsLocked":
                    {
                        this.IsLocked = DataLayer.IsLocked;
                        break;
                    }
                case "TextAlignment":
                    {
                        // A fresh format is built from the four stored parts; the enum casts are
                        // unchecked, so an int that matches no member is kept as an unnamed value
                        // without error.
                        AlignmentFormat align = new AlignmentFormat();
                        align.Horizontal = (HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                        align.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                        align.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                        align.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                        this.TextFormat = align;
                        break;
                    }
                case "OriginSize":
                    {
                        this.OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                        break;
                    }
                case "LineType":
                    {
                        // Any int passes this cast; a stored 99 becomes an unnamed LineType value.
                        this.LineType = (LineType)DataLayer.LineType;
                        break;
                    }
                case "LineWidth":
                    {
                        // The stored double is narrowed to float and rounds to the nearest float,
                        // so 0.1 comes back as that float's value, not as exactly 0.1.
                        this.LineWidth = (float)DataLayer.LineWidth;
                        break;
                    }
            }
        }

        /// <summary>
        /// 创建数据层对象。
        /// </summary>
        public EllipseDataLayer NewDataLayer()
        {
            // The new record is not attached; only assigning it to DataLayer, as BuildDataLayer
            // does, hooks up its serializing and replaced events.
            EllipseDataLayer data = new EllipseDataLayer();
            return data;
        }

        /// <summary>
        /// 根据工作层对象建立对应的数据层对象。
        /// </summary>
        public void BuildDataLayer()
        {
            // On the first call the setter attaches the new record, so DataSerializing and
            // PropertyReplaced are hooked before any field below is written.
            if (DataLayer == null)
            {
                DataLayer = NewDataLayer();
            }

            if (DataLayer == null)
                return;

            //赋数据对象。
            DataLayer.FillDataValid = this.FillDataValid;
            DataLayer.DataFormat = this.DataFormat;
            // Unlike UpdateDataLayerDataSource, these six writes are not wrapped in an undo group.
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
                // With no target the source fields are cleared to empty strings, matching
                // UpdateDataLayerDataSource.
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
            }
            // Float widens to double exactly, and the line type enum is stored as its int value.
            DataLayer.LineWidth = (double)this.LineWidth;
            DataLayer.LineType = (int)this.LineType;
            DataLayer.StrokeColor = new DataLayers.Color(StrokeColor.A,
                StrokeColor.R, StrokeColor.G, StrokeColor.B);
            DataLayer.FillColor = new DataLayers.Color(FillColor.A,
                FillColor.R, FillColor.G, FillColor.B);
            DataLayer.Text = this.Text;
            DataLayer.FontColor = new DataLayers.Color(FontColor.A,
                    FontColor.R, FontColor.G, FontColor.B);
            // Only the number of Font.Size is kept, not Font.Unit; ConstructWorkLayer rebuilds the
            // font with a constructor that reads the number as points.
            DataLayer.Font = new DataLayers.Font(Font.Name, Font.Size, (int)Font.Style);
            DataLayer.Origin = new DataLayers.Point(this.Origin.X, this.Origin.Y);
            DataLayer.LongAxesRadii = LongAxesRadii;
            DataLayer.ShortAxesRadii = ShortAxesRadii;
            DataLayer.IsSelected = this.IsSelected;
            DataLayer.Angle = Angle;
            DataLayer.OriginSize = new DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            DataLayer.TextAlignment = new DataLayers.Alignment(
                (int)TextFormat.Horizontal,
                TextFormat.HorizontalBlank,
                (int)TextFormat.Vertical,
                TextFormat.VerticalBlank);
            DataLayer.IsLocked = IsLocked;
            DataLayer.IsBackground = IsBackground;
            DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
        }

        /// <summary>
        /// 根据数据层对象构建工作层对象。
        /// </summary>
        public void ConstructWorkLayer()
        {
            // An exception stops the copy at the failing field, and fields assigned before it keep
            // their new values.
            try
            {
                // The flag is set before any property assignment, so code reacting to the change
                // events can tell a load from an edit by reading IsConstructing.
                this.IsConstructing = true;//正在构造标志。
                if (this.DataLayer != null)
                {
                    // Each assignment below may raise the visual's change event, and the handlers
                    // subscribed in the constructors then copy the value straight back into this
                    // same record.
                    this.FillDataValid = DataLayer.FillDataValid;
                    this.DataFormat = DataLayer.DataFormat;

                    // Stored data source names are replaced with their corrected spellings before
                    // a target is created from them, so the old names never reach the target.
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

                    //依次构造对应的数据和视觉元素。
                    if (this.TargetDataSource == null)
                    {
                        // With no target and an empty stored name no target is created, and the
                        // other five stored source fields stay only in the record.
                        if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
                        {
                            TargetDataSource target = new TargetDataSource();
                            target.BindingName = DataLayer.BindingName;
                            target.TableName = DataLayer.TableName;
                            target.ConnectionString = DataLayer.ConnectionString;
                            target.TypeName = DataLayer.DataSourceType;
                            target.SQLCode = DataLayer.SQLCode;
                            target.Name = DataLayer.DataSourceName;
                            this.TargetDataSource = target;
                        }
                    }
                    else
                    {
                        // An existing target is updated in place with Name last; an empty stored
                        // name is written to the target instead of removing it, unlike the
                        // DataSourceName case in NewObject_PropertyReplaced.
                        this.TargetDataSource.BindingName = DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = DataLayer.TableName;
                        this.TargetDataSource.SQLCode = DataLayer.SQLCode;
                        this.TargetDataSource.Name = DataLayer.DataSourceName;
                    }

                    this.Text = DataLayer.Text;
                    this.FillColor = Color.FromArgb(DataLayer.FillColor.A,
                        DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B);
                    this.StrokeColor = Color.FromArgb(DataLayer.StrokeColor.A,
                        DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B);
                    this.LineWidth = (float)DataLayer.LineWidth;
                    this.LineType = (LineType)DataLayer.LineType;
                    this.FontColor = Color.FromArgb(DataLayer.FontColor.A,
                        DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
                    this.Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
                    // Origin is assigned before the radii and angle, so the visual passes through
                    // mixed old and new geometry while these lines run.
                    this.Origin = new LengthPoint(DataLayer.Origin.X, DataLayer.Origin.Y);
                    this.LongAxesRadii = DataLayer.LongAxesRadii;
                    this.ShortAxesRadii = DataLayer.ShortAxesRadii;
                    this.IsSelected = DataLayer.IsSelected;
                    this.Angle = DataLayer.Angle;
                    this.IsLocked = DataLayer.IsLocked;
                    AlignmentFormat align = new AlignmentFormat();
                    align.Horizontal = (HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    align.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    align.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    align.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    this.TextFormat = align;
                    this.OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    this.IsBackground = DataLayer.IsBackground;
                    // Precision and AutoAdjectFontSize are read back here but are not set by the
                    // data layer on the DataSerializing path.
                    this.PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    this.Precision = DataLayer.Precision;
                    this.AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                }
                this.IsConstructing = false;//己完毕构造标志。
            }
            catch (Exception ex)
            {
                // The message box is modal and the exception is not rethrown, so the caller
                // returns normally and cannot tell that the load stopped early.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        DataLayers.IDataLayer IWorkLayer.DataLayer
        {
            get { return this.DataLayer; }
            // A layer of another type is passed as null, which detaches the current layer.
            set { this.DataLayer = value as EllipseDataLayer; }
        }

        DataLayers.IDataLayer IWorkLayer.NewDataLayer()
        {
            // Returns a new record typed as IDataLayer without attaching it, the same as the
            // public NewDataLayer.
            return this.NewDataLayer();
        }

        /// <summary>
        /// 获取或设置是否建立工作层。
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            // Only ConstructWorkLayer sets this flag; other code can read it but cannot change it.
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }
    }
}
