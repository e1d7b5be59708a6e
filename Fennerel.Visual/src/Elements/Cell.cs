using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Fennerel.Comment;
using Fennerel.Data;
using Fennerel.Forms.Drawing;
using Fennerel.Visual.Properties;
using HorizontalAlignment = Fennerel.Forms.Drawing.HorizontalAlignment;
using VerticalAlignment = Fennerel.Forms.Drawing.VerticalAlignment;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 表格中的一个格子：文本、字体、颜色、对齐和绑定的数据源。
    /// </summary>
    [Serializable]
    public class Cell
    {
        #region 重绘
        /// <summary>
        /// NonSerialized keeps subscribers out of the serialized cell. After deserialization every
        /// event of the cell is empty and must be subscribed again.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler VisualUpdate;

        /// <summary>
        /// 格子的外观改变后调用，通知所在的表格重绘。
        /// </summary>
        protected virtual void OnVisualUpdate(EventArgs e)
        {
            // With no subscriber the update is simply dropped.
            if (this.VisualUpdate != null)
            {
                this.VisualUpdate(this, e);
            }
        }
        #endregion

        #region 文本
        /// <summary>
        /// Starts empty rather than null. The setter does not reject null.
        /// </summary>
        private string _Text = "";

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Cell_Text_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Cell_Text_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public string Text
        {
            get
            {
                return this._Text;
            }
            set
            {
                // Only an actual change raises events. Assigning the current value again neither
                // notifies nor repaints.
                if (this._Text != value)
                {
                    this._Text = value;
                    this.OnTextChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler TextChanged;

        /// <summary>
        /// The specific event fires before VisualUpdate, so its handlers see the new value before
        /// the table is told to repaint. Every On…Changed method in this class keeps that order.
        /// </summary>
        protected virtual void OnTextChanged(EventArgs e)
        {
            if (this.TextChanged != null)
            {
                this.TextChanged(this, e);
            }
            this.OnVisualUpdate(e);
        }

        private string _DataFormat = "";

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Cell_DataFormat_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Cell_DataFormat_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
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
            this.OnVisualUpdate(e);
        }

        /// <summary>
        /// Each cell builds its own 9-point font from the family named in the resources.
        /// </summary>
        private Font _Font = new Font(Resources.ActiveVisual_Font, 9F);

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Cell_Font_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Cell_Font_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public Font Font
        {
            get
            {
                return this._Font;
            }
            set
            {
                // A null font is ignored and the current one kept. Font.Equals compares by value,
                // so an equal but separate Font instance is not a change.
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
            this.OnVisualUpdate(e);
        }

        private Color _FontColor = Color.Black;

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Cell_FontColor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Cell_FontColor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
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
            this.OnVisualUpdate(e);
        }

        /// <summary>
        /// Left-aligned and vertically centred, with no blank on either axis.
        /// </summary>
        private AlignmentFormat _Format = new AlignmentFormat(HorizontalAlignment.Left, 0, VerticalAlignment.Center, 0);

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Cell_Format_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Cell_Format_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public AlignmentFormat Format
        {
            get
            {
                return this._Format;
            }
            set
            {
                if (this._Format != value)
                {
                    this._Format = value;
                    this.OnFormatChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler FormatChanged;

        protected virtual void OnFormatChanged(EventArgs e)
        {
            if (this.FormatChanged != null)
            {
                this.FormatChanged(this, e);
            }
            this.OnVisualUpdate(e);
        }

        /// <summary>
        /// Transparent by default.
        /// </summary>
        private Color _BackgroundColor = Color.Transparent;

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Cell_BackgroundColor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Cell_BackgroundColor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public Color BackgroundColor
        {
            get
            {
                return this._BackgroundColor;
            }
            set
            {
                if (this._BackgroundColor != value)
                {
                    this._BackgroundColor = value;
                    this.OnBackgroundColorChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler BackgroundColorChanged;

        protected virtual void OnBackgroundColorChanged(EventArgs e)
        {
            if (this.BackgroundColorChanged != null)
            {
                this.BackgroundColorChanged(this, e);
            }
            this.OnVisualUpdate(e);
        }

        private bool _IsBackground = false;

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Cell_IsBackground_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Cell_IsBackground_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool IsBackground
        {
            get
            {
                return this._IsBackground;
            }
            set
            {
                if (this._IsBackground != value)
                {
                    this._IsBackground = value;
                    this.OnIsBackgroundChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler IsBackgroundChanged;

        protected virtual void OnIsBackgroundChanged(EventArgs e)
        {
            if (this.IsBackgroundChanged != null)
            {
                this.IsBackgroundChanged(this, e);
            }
            this.OnVisualUpdate(e);
        }
        #endregion

        #region 数据绑定
        private TargetDataSource _TargetDataSource;

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Cell_TargetDataSource_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Cell_TargetDataSource_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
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
                    this._TargetDataSource = value;
                    // The event carries both the old and the new binding. The cell does not
                    // subscribe to the data source itself, so a move to another record raises
                    // nothing here.
                    this.OnTargetDataSourceChanged(new ObjectReplaceEventArgs<TargetDataSource>(old, value));
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler<ObjectReplaceEventArgs<TargetDataSource>> TargetDataSourceChanged;

        protected virtual void OnTargetDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
        {
            if (this.TargetDataSourceChanged != null)
            {
                this.TargetDataSourceChanged(this, e);
            }
            this.OnVisualUpdate(e);
        }

        private bool _FillDataValid = false;

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Cell_FillDataValid_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Cell_FillDataValid_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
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
            this.OnVisualUpdate(e);
        }

        /// <summary>
        /// 获取绑定的数据源的记录数。
        /// </summary>
        [Browsable(false)]
        public virtual int DataCount
        {
            get
            {
                // Returns 0 both with no binding and with a binding that has no data source, the
                // same as for an empty source.
                if (this.TargetDataSource != null && this.TargetDataSource.DataSource != null)
                {
                    return this.TargetDataSource.DataSource.Count;
                }
                return 0;
            }
        }
        #endregion
    }
}
