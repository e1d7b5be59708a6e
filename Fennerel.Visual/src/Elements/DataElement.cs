using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Comment;
using Fennerel.Data;
using Fennerel.Forms.Drawing;
using Fennerel.Math;
using Fennerel.Visual.Properties;
using HorizontalAlignment = Fennerel.Forms.Drawing.HorizontalAlignment;
using VerticalAlignment = Fennerel.Forms.Drawing.VerticalAlignment;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 带有文本的元素：文本、字体、颜色、对齐，绑定到数据源的一列，并可在原处输入文本。
    /// </summary>
    [Serializable]
    public abstract class DataElement : ActiveElement
    {
        #region 构造函数
        protected DataElement()
        {
        }

        /// <summary>
        /// Location and b_create go to the base unchanged.
        /// </summary>
        protected DataElement(PointF location, bool b_create)
            : base(location, b_create)
        {
        }
        #endregion

        #region 文本
        private string _Text = "";

        [CategoryByCulture("Category_Data", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("DataElement_Text_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DataElement_Text_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public string Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                if (this._Text != value)
                {
                    this._Text = value;
                    this.OnTextChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler TextChanged;

        protected virtual void OnTextChanged(EventArgs e)
        {
            if (this.TextChanged != null)
            {
                this.TextChanged(this, e);
            }
            // Every change in this class refreshes the element's own update region, through the
            // same RegionRefreshEventArgs.
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// 获取显示的文本：填充数据有效时为绑定列在当前记录上的值（按 DataFormat 格式化），否则为
        /// 解析了域的 Text。设置时写入 Text。
        /// </summary>
        [Browsable(false)]
        protected virtual string DisplayText
        {
            get
            {
                // Data is shown only when FillDataValid is set and a binding exists. A binding
                // without a data source then shows an empty string, not Text.
                if (this.FillDataValid && this.TargetDataSource != null)
                {
                    object value = this.DataValue;
                    if (value == null || value == DBNull.Value)
                    {
                        // Both null and DBNull show as an empty string.
                        return "";
                    }
                    IFormattable formattable = value as IFormattable;
                    if (formattable != null && !string.IsNullOrEmpty(this.DataFormat))
                    {
                        // Only IFormattable values with a non-empty format are formatted. The null
                        // provider means the current culture. For example, 3.5 with "0.00" gives
                        // "3.50", with that culture's decimal separator.
                        return formattable.ToString(this.DataFormat, null);
                    }
                    return value.ToString();
                }
                return this.ContentDomainTranslation(this.Text);
            }
            set
            {
                // Always writes Text, even in data mode. Typed input then changes Text while the
                // display keeps showing the bound value.
                this.Text = value;
            }
        }

        /// <summary>
        /// 解析文本中以 &lt;&gt; 括起的域（日期、页码、表达式……）。
        /// </summary>
        protected string ContentDomainTranslation(string text)
        {
            if (this.Container != null)
            {
                return DomainAnalysis.ContentAnalysis(text, this.Container.CurrentPage, this.Container.Pages);
            }
            // Outside a container, page fields resolve as page 1 of 1.
            return DomainAnalysis.ContentAnalysis(text, 1, 1);
        }

        private string _DataFormat = "";

        [CategoryByCulture("Category_Data", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("DataElement_DataFormat_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DataElement_DataFormat_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public string DataFormat
        {
            get
            {
                return this._DataFormat;
            }
            set
            {
                if (this._DataFormat != value)
                {
                    this._DataFormat = value;
                    this.OnDataFormatChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler DataFormatChanged;

        protected virtual void OnDataFormatChanged(EventArgs e)
        {
            if (this.DataFormatChanged != null)
            {
                this.DataFormatChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private AlignmentFormat _TextFormat = new AlignmentFormat(HorizontalAlignment.Left, 0, VerticalAlignment.Top, 0);

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("DataElement_TextFormat_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DataElement_TextFormat_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public AlignmentFormat TextFormat
        {
            get
            {
                return this._TextFormat;
            }
            set
            {
                if (this._TextFormat != value)
                {
                    this._TextFormat = value;
                    this.OnTextFormatChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler TextFormatChanged;

        protected virtual void OnTextFormatChanged(EventArgs e)
        {
            if (this.TextFormatChanged != null)
            {
                this.TextFormatChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private Font _Font = new Font(Resources.ActiveVisual_Font, 9F);

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("DataElement_Font_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DataElement_Font_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public Font Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                // A null font is ignored and the current one kept. An equal font is not a change.
                if (value != null && !value.Equals(this._Font))
                {
                    this._Font = value;
                    this.OnFontChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler FontChanged;

        protected virtual void OnFontChanged(EventArgs e)
        {
            if (this.FontChanged != null)
            {
                this.FontChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private Color _FontColor = Color.Black;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("DataElement_FontColor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DataElement_FontColor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public Color FontColor
        {
            get
            {
                return this._FontColor;
            }
            set
            {
                if (this._FontColor != value)
                {
                    this._FontColor = value;
                    this.OnFontColorChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler FontColorChanged;

        protected virtual void OnFontColorChanged(EventArgs e)
        {
            if (this.FontColorChanged != null)
            {
                this.FontColorChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private bool _AutoAdjectFontSize = false;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("DataElement_AutoAdjectFontSize_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DataElement_AutoAdjectFontSize_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool AutoAdjectFontSize
        {
            get
            {
                return this._AutoAdjectFontSize;
            }
            set
            {
                if (this._AutoAdjectFontSize != value)
                {
                    this._AutoAdjectFontSize = value;
                    this.OnAutoAdjectFontSizeChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler AutoAdjectFontSizeChanged;

        protected virtual void OnAutoAdjectFontSizeChanged(EventArgs e)
        {
            if (this.AutoAdjectFontSizeChanged != null)
            {
                this.AutoAdjectFontSizeChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }
        #endregion

        #region 数据绑定
        private TargetDataSource _TargetDataSource;

        [CategoryByCulture("Category_Data", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("DataElement_TargetDataSource_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DataElement_TargetDataSource_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TargetDataSource TargetDataSource
        {
            get
            {
                return this._TargetDataSource;
            }
            set
            {
                if (this._TargetDataSource != value)
                {
                    TargetDataSource old = this._TargetDataSource;
                    // The element follows the record position of the data source the binding
                    // points at, and moves that subscription when the binding or its source is
                    // replaced.
                    if (old != null)
                    {
                        // The old binding is released before the field changes, so a replaced
                        // binding no longer drives this element. Its source's position events are
                        // dropped too.
                        old.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.TargetDataSource_DataSourceChanged);
                        this.FollowDataSource(old.DataSource, null);
                    }
                    this._TargetDataSource = value;
                    if (value != null)
                    {
                        // Listening to the binding itself makes a data source swapped inside the
                        // binding move the position subscription along.
                        value.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.TargetDataSource_DataSourceChanged);
                        this.FollowDataSource(null, value.DataSource);
                    }
                    // Raised after the subscriptions are moved, so handlers already see the
                    // element following the new source.
                    this.OnDataSourceChanged(new ObjectReplaceEventArgs<TargetDataSource>(old, value));
                }
            }
        }

        private void TargetDataSource_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            // Either side may be null: a source set for the first time, or one that is cleared.
            this.FollowDataSource(e.OldObject, e.NewObject);
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private void FollowDataSource(DataSource oldSource, DataSource newSource)
        {
            if (oldSource != null)
            {
                // A new delegate to the same method on this instance removes the earlier
                // subscription, because delegates compare by target and method.
                oldSource.PositionChanged -= new EventHandler(this.DataSource_PositionChanged);
            }
            if (newSource != null)
            {
                newSource.PositionChanged += new EventHandler(this.DataSource_PositionChanged);
            }
        }

        private void DataSource_PositionChanged(object sender, EventArgs e)
        {
            // The sender becomes null in the arguments if the event comes from anything other than
            // a DataSource.
            this.OnDataPositionChanged(new AddObjectEventArgs<DataSource>(sender as DataSource));
        }

        [field: NonSerialized]
        public event EventHandler<ObjectReplaceEventArgs<TargetDataSource>> DataSourceChanged;

        protected virtual void OnDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
        {
            if (this.DataSourceChanged != null)
            {
                this.DataSourceChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// 绑定的数据源移到另一条记录时调用。
        /// </summary>
        protected virtual void OnDataPositionChanged(AddObjectEventArgs<DataSource> e)
        {
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private bool _FillDataValid = false;

        [CategoryByCulture("Category_Data", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("DataElement_FillDataValid_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DataElement_FillDataValid_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool FillDataValid
        {
            get
            {
                return this._FillDataValid;
            }
            set
            {
                if (this._FillDataValid != value)
                {
                    this._FillDataValid = value;
                    this.OnFillDataValidChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler FillDataValidChanged;

        protected virtual void OnFillDataValidChanged(EventArgs e)
        {
            if (this.FillDataValidChanged != null)
            {
                this.FillDataValidChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// 获取绑定列在数据源当前记录上的值；没有绑定时为 null。
        /// </summary>
        [Browsable(false)]
        public object DataValue
        {
            get
            {
                if (this.TargetDataSource != null && this.TargetDataSource.DataSource != null)
                {
                    // The bound column read at the data source's current position. Its type
                    // depends on the source.
                    return this.TargetDataSource.DataSource[this.TargetDataSource.BindingName];
                }
                return null;
            }
        }

        /// <summary>
        /// 获取绑定的数据源的记录数。
        /// </summary>
        [Browsable(false)]
        public virtual int DataCount
        {
            get
            {
                if (this.TargetDataSource != null && this.TargetDataSource.DataSource != null)
                {
                    return this.TargetDataSource.DataSource.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Not serialized: after deserialization it is null until set again.
        /// </summary>
        [NonSerialized]
        private IFillContainer _FillContainer;

        /// <summary>
        /// 获取或设置填充数据的容器。
        /// </summary>
        [Browsable(false)]
        public IFillContainer FillContainer
        {
            get
            {
                return this._FillContainer;
            }
            set
            {
                this._FillContainer = value;
            }
        }
        #endregion

        #region 输入框
        /// <summary>
        /// The box and button exist only while editing and are not serialized, so a deserialized
        /// element never shows a box.
        /// </summary>
        [NonSerialized]
        private TextBox _InputBox;
        [NonSerialized]
        private Button _EditButton;
        /// <summary>
        /// Serialized with the element; defaults to true.
        /// </summary>
        private bool _EditButtonViald = true;

        /// <summary>
        /// 获取或设置输入框旁是否显示编辑按钮（打开内容编辑）。
        /// </summary>
        protected bool EditButtonViald
        {
            get
            {
                return this._EditButtonViald;
            }
            set
            {
                this._EditButtonViald = value;
            }
        }

        [Browsable(false)]
        public bool InputBoxDisplaying
        {
            get
            {
                return this._InputBox != null;
            }
        }

        [field: NonSerialized]
        public event EventHandler LostInputFocus;

        /// <summary>
        /// 在元素上显示输入框编辑文本。显示了则返回 true。
        /// </summary>
        public virtual bool ShowInputBox(DrawGraphics dg)
        {
            if (this.SizeRectangle == null)
            {
                // Without a size rectangle there is nowhere to place the box.
                return false;
            }
            // The raw Text is edited, with its fields unresolved, not the DisplayText that is
            // drawn.
            return this.ShowInputBox(dg, this.Text, this.Font, this.TextFormat.Horizontal, this.SizeRectangle.ParallelRectangle);
        }

        /// <summary>
        /// 在元素上显示输入框编辑文本；点所在的位置由派生类使用。
        /// </summary>
        public virtual bool ShowInputBox(DrawGraphics dg, PointF point)
        {
            // The point is ignored here.
            return this.ShowInputBox(dg);
        }

        /// <summary>
        /// 在绘图控件上、rect 所在的位置显示一个输入框。Enter 或失去焦点后关闭输入框时，输入的文本
        /// 写入 DisplayText。
        /// </summary>
        protected bool ShowInputBox(DrawGraphics dg, string text, Font font, HorizontalAlignment alignment, RectangleF rect)
        {
            if (dg == null || dg.GraphicsControl == null || dg.Graphics == null)
            {
                // Returns before closing any open box, so a failed call leaves an existing box and
                // its text untouched.
                return false;
            }
            // At most one box per element. An open one is closed first and its text written back.
            this.CloseInputBox();

            RectangleF deviceRect = rect;
            // The box is a child control, so its bounds must be in device pixels.
            GraphicsTransform.WorldToDevice(dg.Graphics, ref deviceRect);
            // The box font is the element font at the view's zoom: the device height of one line
            // over its height at the screen resolution.
            float lineHeight = font.GetHeight(dg.Graphics);
            GraphicsTransform.WorldToDevice(dg.Graphics, ref lineHeight);
            float zoom = lineHeight / font.GetHeight(dg.Graphics.DpiY);

            TextBox box = new TextBox();
            box.Multiline = true;
            box.BorderStyle = BorderStyle.FixedSingle;
            // The 1-point floor keeps the size positive at tiny zoom, since Font rejects sizes of
            // zero or less.
            box.Font = new Font(font.FontFamily, System.Math.Max(font.SizeInPoints * zoom, 1F), font.Style, GraphicsUnit.Point);
            switch (alignment)
            {
                case HorizontalAlignment.Right:
                    box.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
                    break;
                case HorizontalAlignment.Center:
                    box.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                    break;
                // Every alignment other than Right and Center maps to left.
                default:
                    box.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
                    break;
            }
            // Rounded to whole pixels, so the box can be off by up to half a pixel on each edge.
            box.Bounds = System.Drawing.Rectangle.Round(deviceRect);
            box.Text = text;
            box.KeyDown += new KeyEventHandler(this.InputBox_KeyDown);
            box.LostFocus += new EventHandler(this.InputBox_LostFocus);
            dg.GraphicsControl.Controls.Add(box);
            this._InputBox = box;

            if (this.EditButtonViald)
            {
                Button button = new Button();
                button.Image = Resources.editbutton;
                // A square as tall as the box, placed just past its right edge, outside the
                // element rectangle.
                button.Size = new Size(box.Height, box.Height);
                button.Location = new Point(box.Right, box.Top);
                button.Click += new EventHandler(this.EditButton_Click);
                dg.GraphicsControl.Controls.Add(button);
                this._EditButton = button;
            }

            // The box is added to the control before Focus is called, because focusing a control
            // that is not on the form has no effect.
            box.Focus();
            box.SelectAll();
            return true;
        }

        private void InputBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Keeps Return from adding a newline to the multiline box; Enter commits instead.
                e.SuppressKeyPress = true;
                this.CloseInputBox();
            }
        }

        private void InputBox_LostFocus(object sender, EventArgs e)
        {
            // A click on the edit button moves the focus there; the box stays open for it.
            if (this._EditButton != null && this._EditButton.Focused)
            {
                return;
            }
            // The box is not closed here; whoever handles LostInputFocus decides that.
            if (this.LostInputFocus != null)
            {
                this.LostInputFocus(this, e);
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            // Closing first commits the typed text to Text, so the dialog opens on what was just
            // typed.
            this.CloseInputBox();
            this.EditContentMethod();
        }

        /// <summary>
        /// 关闭输入框，并把输入的文本写入 DisplayText。关闭了则返回 true。
        /// </summary>
        public virtual bool CloseInputBox()
        {
            if (this._InputBox == null)
            {
                return false;
            }
            TextBox box = this._InputBox;
            // The field is cleared before the box is removed. A LostFocus raised during removal
            // that calls back in then returns false instead of closing twice.
            this._InputBox = null;
            box.KeyDown -= new KeyEventHandler(this.InputBox_KeyDown);
            box.LostFocus -= new EventHandler(this.InputBox_LostFocus);
            if (this._EditButton != null)
            {
                this._EditButton.Click -= new EventHandler(this.EditButton_Click);
                if (this._EditButton.Parent != null)
                {
                    this._EditButton.Parent.Controls.Remove(this._EditButton);
                }
                this._EditButton.Dispose();
                this._EditButton = null;
            }
            if (box.Parent != null)
            {
                box.Parent.Controls.Remove(box);
            }
            // Written after the box is detached. The resulting TextChanged and repaint therefore
            // run with no box showing.
            this.DisplayText = box.Text;
            // Disposed only after its text has been read.
            box.Dispose();
            return true;
        }

        /// <summary>
        /// 用对话框编辑内容（编辑按钮）。
        /// </summary>
        protected virtual void EditContentMethod()
        {
            DomainEditForm dlg = new DomainEditForm();
            // The dialog edits the raw Text, fields included.
            dlg.Content = this.Text;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.Text = dlg.Content;
            }
        }
        #endregion

        #region 显示
        /// <summary>
        /// 在尺寸矩形内绘制 DisplayText，随元素旋转。
        /// </summary>
        protected override void NormalDisplay(DrawGraphics ds)
        {
            // An empty display text or a missing size rectangle draws nothing.
            if (string.IsNullOrEmpty(this.DisplayText) || this.SizeRectangle == null)
            {
                return;
            }
            // The origin move and rotation are undone by ds.Load at the end. An early return after
            // this point would leave them on the graphics.
            DrawGraphicsState gs = ds.Save();
            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
            ds.RotateGraphics((float)this.Angle);
            RectangleF drawRect = this.SizeRectangle.ParallelRectangle;
            // The graphics origin now sits at the rectangle's corner, so the text rectangle starts
            // at 0,0. Rotation turns about that corner.
            drawRect.Offset(-this.SizeRectangle.ParallelRectangle.X, -this.SizeRectangle.ParallelRectangle.Y);
            StringFormat strFmt = new StringFormat();
            switch (this.TextFormat.Horizontal)
            {
                case HorizontalAlignment.Left:
                    strFmt.Alignment = StringAlignment.Near;
                    // Left and Right give up HorizontalBlank on their own side only; Center
                    // ignores it.
                    drawRect = new RectangleF(drawRect.Left + this.TextFormat.HorizontalBlank, drawRect.Top, drawRect.Width - this.TextFormat.HorizontalBlank, drawRect.Height);
                    break;
                case HorizontalAlignment.Right:
                    drawRect = new RectangleF(drawRect.Left, drawRect.Top, drawRect.Width - this.TextFormat.HorizontalBlank, drawRect.Height);
                    strFmt.Alignment = StringAlignment.Far;
                    break;
                default:
                    strFmt.Alignment = StringAlignment.Center;
                    break;
            }
            switch (this.TextFormat.Vertical)
            {
                case VerticalAlignment.Top:
                    // Top and Bottom give up VerticalBlank on their own side only; Center ignores
                    // it.
                    drawRect = new RectangleF(drawRect.Left, drawRect.Top + this.TextFormat.VerticalBlank, drawRect.Width, drawRect.Height - this.TextFormat.VerticalBlank);
                    strFmt.LineAlignment = StringAlignment.Near;
                    break;
                case VerticalAlignment.Bottom:
                    drawRect = new RectangleF(drawRect.Left, drawRect.Top, drawRect.Width, drawRect.Height - this.TextFormat.VerticalBlank);
                    strFmt.LineAlignment = StringAlignment.Far;
                    break;
                default:
                    strFmt.LineAlignment = StringAlignment.Center;
                    break;
            }
            Font drawFont = this.Font;
            string text = this.DisplayText;
            if (this.AutoAdjectFontSize)
            {
                // The font shrinks by 0.1 point until the wrapped text fits the height.
                SizeF size = GraphicsTransform.MeasureString(ds.Graphics, text, drawFont, (int)drawRect.Width, strFmt);
                // The 0.2 floor keeps the size positive when the text can never fit. A 9-point
                // font can take up to about 88 steps, with one measurement each.
                while (size.Height > drawRect.Height && drawFont.Size > 0.2f)
                {
                    // The family, style, unit and GDI settings are kept; only the size changes.
                    drawFont = new Font(drawFont.FontFamily, drawFont.Size - 0.1f, drawFont.Style, drawFont.Unit, drawFont.GdiCharSet, drawFont.GdiVerticalFont);
                    size = GraphicsTransform.MeasureString(ds.Graphics, text, drawFont, (int)drawRect.Width, strFmt);
                }
            }
            // Images and printing use FontColor as set; every other target draws with
            // ToVirtualColor.
            if (ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview)
            {
                GraphicsTransform.DrawString(ds.Graphics, text, drawFont, new SolidBrush(this.FontColor), drawRect, strFmt);
            }
            else
            {
                GraphicsTransform.DrawString(ds.Graphics, text, drawFont, new SolidBrush(this.ToVirtualColor(this.FontColor)), drawRect, strFmt);
            }
            ds.Load(gs);
        }
        #endregion

        #region 释放
        /// <summary>
        /// Closes the input box and drops the subscriptions to the bound data source; the binding
        /// itself is kept.
        /// </summary>
        public override void Dispose()
        {
            // The box is closed first, while the subscriptions still exist. Its text is written
            // back and the change events are raised before the element detaches.
            this.CloseInputBox();
            if (this._TargetDataSource != null)
            {
                this._TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.TargetDataSource_DataSourceChanged);
                this.FollowDataSource(this._TargetDataSource.DataSource, null);
            }
            base.Dispose();
        }
        #endregion
    }
}
