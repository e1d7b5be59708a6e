using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Comment;
using Fennerel.Data;
using Fennerel.Measurement;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 表格元素 TextLinks 的一个格子：宽度、选中状态，以及在当前记录上显示的文本。
    /// </summary>
    [Serializable]
    public class TextLinksCell : Cell
    {
        #region 构造函数
        /// <summary>
        /// The width is not validated; the parameterless constructor keeps the 20 mm default.
        /// </summary>
        public TextLinksCell(float width)
        {
            this._Width = width;
        }

        public TextLinksCell()
        {
        }
        #endregion

        #region 属性
        private float _Width = 20f;

        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("TextLinksCell_Width_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("TextLinksCell_Width_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        public float Width
        {
            get
            {
                return this._Width;
            }
            set
            {
                if (this._Width != value)
                {
                    this._Width = value;
                    this.OnWidthChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler WidthChanged;

        /// <summary>
        /// No visual update is requested here, unlike IsSelected; WidthChanged handlers have to
        /// trigger any relayout themselves.
        /// </summary>
        protected virtual void OnWidthChanged(EventArgs e)
        {
            if (this.WidthChanged != null)
            {
                this.WidthChanged(this, e);
            }
        }

        /// <summary>
        /// Not serialized, so a deserialized cell starts unselected.
        /// </summary>
        [NonSerialized]
        private bool _IsSelected = false;

        [Browsable(false)]
        public bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                if (this._IsSelected != value)
                {
                    this._IsSelected = value;
                    this.OnIsSelectedChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler IsSelectedChanged;

        protected virtual void OnIsSelectedChanged(EventArgs e)
        {
            if (this.IsSelectedChanged != null)
            {
                this.IsSelectedChanged(this, e);
            }
            // The same EventArgs instance is passed on to the visual update.
            this.OnVisualUpdate(e);
        }

        /// <summary>
        /// Not serialized: after deserialization Container and FillContainer are null until
        /// reassigned, and ToVirtualColor then returns colours unchanged.
        /// </summary>
        [NonSerialized]
        private TextLinks _Container;

        /// <summary>
        /// 获取或设置格子所在的表格元素。
        /// </summary>
        [Browsable(false)]
        public TextLinks Container
        {
            get
            {
                return this._Container;
            }
            set
            {
                this._Container = value;
            }
        }

        [NonSerialized]
        private IFillContainer _FillContainer;

        /// <summary>
        /// 获取或设置填充数据的容器（表格所在的绘图容器）。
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

        #region 数据
        /// <summary>
        /// 获取绑定列在数据源当前记录上的值；没有绑定时为 null。
        /// </summary>
        [Browsable(false)]
        public object DataValue
        {
            get
            {
                // This reads the current record indexed by BindingName; it is null when there is
                // no binding or no data source.
                if (this.TargetDataSource != null && this.TargetDataSource.DataSource != null)
                {
                    return this.TargetDataSource.DataSource[this.TargetDataSource.BindingName];
                }
                return null;
            }
        }

        /// <summary>
        /// 获取或设置显示的文本：填充数据有效时为绑定列的值（按 DataFormat 格式化），否则为 Text。
        /// 设置时写入 Text。
        /// </summary>
        [Browsable(false)]
        public string DisplayText
        {
            get
            {
                if (this.FillDataValid && this.TargetDataSource != null)
                {
                    object value = this.DataValue;
                    // Null and DBNull both display as an empty string.
                    if (value == null || value == DBNull.Value)
                    {
                        return "";
                    }
                    IFormattable formattable = value as IFormattable;
                    // Formatting applies only to IFormattable values with a non-empty DataFormat,
                    // and the null provider means the current culture. Example: 3.5 with "0.00"
                    // gives "3.50" where '.' is the decimal separator.
                    if (formattable != null && !string.IsNullOrEmpty(this.DataFormat))
                    {
                        return formattable.ToString(this.DataFormat, null);
                    }
                    return value.ToString();
                }
                return this.Text;
            }
            set
            {
                // The setter writes Text even while bound, so the displayed value does not change
                // until fill data becomes invalid.
                this.Text = value;
            }
        }

        /// <summary>
        /// 设计视图中格子显示的文本：绑定数据时为方括号中的列名，否则为 Text。
        /// </summary>
        public override string ToString()
        {
            // This uses the same condition as DisplayText, so design view shows the column name
            // wherever the runtime shows the value.
            if (this.FillDataValid && this.TargetDataSource != null)
            {
                return "[" + this.TargetDataSource.BindingName + "]";
            }
            return this.Text;
        }
        #endregion

        #region 显示
        /// <summary>
        /// 将颜色转换为屏幕上显示的颜色：作为背景的格子在灰显的绘图容器中淡化。
        /// </summary>
        public Color ToVirtualColor(Color color)
        {
            // Fully transparent colours pass through unchanged. Lightening needs the whole chain:
            // a background cell, a table with AutoBackground and a grey container.
            if (color.A != 0 && this.IsBackground && this.Container != null && this.Container.AutoBackground
                && this.Container.Container != null && this.Container.Container.IsGray)
            {
                return ControlPaint.LightLight(ControlPaint.LightLight(color));
            }
            return color;
        }
        #endregion

        #region 释放
        public virtual void Dispose()
        {
            // This only drops the two back-references; events and other fields are left as they
            // are.
            this._Container = null;
            this._FillContainer = null;
        }
        #endregion
    }
}
