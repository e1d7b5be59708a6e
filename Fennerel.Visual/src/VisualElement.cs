using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Measurement;
using MouseEventArgs = Fennerel.Forms.Views.MouseEventArgs;
using KeyEventArgs = Fennerel.Forms.Views.KeyEventArgs;
using KeyPressEventArgs = Fennerel.Forms.Views.KeyPressEventArgs;
using MouseEventHandler = Fennerel.Forms.Views.MouseEventHandler;

namespace Fennerel.Visual
{
    /// <summary>
    /// 所有绘图元素的基类：所在的容器、颜色与背景标记、输入消息和操作协议。
    /// </summary>
    [Serializable]
    public abstract class VisualElement : VisualBase
    {
        #region 构造函数
        protected VisualElement()
        {
        }
        #endregion

        #region 容器
        /// <summary>
        /// Not serialized: after deserialization Container is null, and there is no gray
        /// subscription until it is set again.
        /// </summary>
        [NonSerialized]
        private VisualContainer _Container;

        /// <summary>
        /// 获取或设置元素所在的绘图容器。
        /// </summary>
        [Browsable(false)]
        public VisualContainer Container
        {
            get
            {
                return this._Container;
            }
            set
            {
                // Setting the same container does nothing, so the IsGrayChanged handler is never
                // attached twice.
                if (this._Container != value)
                {
                    VisualContainer old = this._Container;
                    this._Container = value;
                    // The field is assigned before the handler runs, so UpdateGray reads the new
                    // container.
                    this.OnContainerChanged(new ObjectReplaceEventArgs<VisualContainer>(old, value));
                }
            }
        }

        /// <summary>
        /// The handler lists of this and the other events are not serialized, so subscribers are
        /// not written or restored with the element.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<ObjectReplaceEventArgs<VisualContainer>> ContainerChanged;

        /// <summary>
        /// The gray-change subscription moves from the old container to the new one, so a
        /// background element turns gray with the container it sits in. Only a background
        /// element is regrayed here, so a gray set on any other element is kept.
        /// </summary>
        protected virtual void OnContainerChanged(ObjectReplaceEventArgs<VisualContainer> e)
        {
            if (e.OldObject != null)
            {
                e.OldObject.IsGrayChanged -= new EventHandler(this.Container_IsGrayChanged);
            }
            if (e.NewObject != null)
            {
                e.NewObject.IsGrayChanged += new EventHandler(this.Container_IsGrayChanged);
            }
            // Gray is updated before ContainerChanged is raised, so its handlers already see
            // IsGray for the new container.
            if (this.IsBackground)
            {
                this.UpdateGray();
            }
            if (this.ContainerChanged != null)
            {
                this.ContainerChanged(this, e);
            }
        }

        /// <summary>
        /// Attached in OnContainerChanged and detached there or in Dispose. A change in the
        /// container's gray state is ignored unless this is a background element.
        /// </summary>
        private void Container_IsGrayChanged(object sender, EventArgs e)
        {
            if (this.IsBackground)
            {
                this.UpdateGray();
            }
        }

        /// <summary>
        /// With AutoBackground on, an element is gray exactly when it is a background element of
        /// a gray container.
        /// </summary>
        private void UpdateGray()
        {
            // With AutoBackground off, IsGray stays as it was last set by hand.
            if (this.AutoBackground)
            {
                // For example, a background element moved out of a gray container, or left with no
                // container, becomes non-gray.
                this.IsGray = this.IsBackground && this.Container != null && this.Container.IsGray;
            }
        }
        #endregion

        #region 外观
        /// <summary>
        /// Setting it raises no event and no refresh.
        /// </summary>
        private LengthMargins _BlankMargins = new LengthMargins(0.0, 0.0, 0.0, 0.0);

        /// <summary>
        /// 获取或设置刷新区域四周留出的空白。
        /// </summary>
        [Browsable(false)]
        public LengthMargins BlankMargins
        {
            get
            {
                return this._BlankMargins;
            }
            set
            {
                this._BlankMargins = value;
            }
        }

        /// <summary>
        /// The transparent default passes through ToVirtualColor unchanged, so it stays invisible
        /// even when the element is gray.
        /// </summary>
        private Color _BackgroundColor = Color.Transparent;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualElement_BackgroundColor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualElement_BackgroundColor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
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
            // The refresh region covers both the old and the current region. See
            // GetVisualUpdateRegion.
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private Color _ForegroundColor = Color.Black;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualElement_ForegroundColor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualElement_ForegroundColor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public Color ForegroundColor
        {
            get
            {
                return this._ForegroundColor;
            }
            set
            {
                if (this._ForegroundColor != value)
                {
                    this._ForegroundColor = value;
                    this.OnForegroundColorChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler ForegroundColorChanged;

        protected virtual void OnForegroundColorChanged(EventArgs e)
        {
            if (this.ForegroundColorChanged != null)
            {
                this.ForegroundColorChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private bool _IsBackground = false;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualElement_IsBackground_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualElement_IsBackground_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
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
            // UpdateGray runs first, so clearing IsBackground also clears gray under
            // AutoBackground. That IsGray change raises its own event and refresh before
            // IsBackgroundChanged handlers run.
            this.UpdateGray();
            if (this.IsBackgroundChanged != null)
            {
                this.IsBackgroundChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private bool _BackgroundNotPrint = false;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualElement_BackgroundNotPrint_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualElement_BackgroundNotPrint_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool BackgroundNotPrint
        {
            get
            {
                return this._BackgroundNotPrint;
            }
            set
            {
                if (this._BackgroundNotPrint != value)
                {
                    this._BackgroundNotPrint = value;
                    this.OnBackgroundNotPrintChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler BackgroundNotPrintChanged;

        protected virtual void OnBackgroundNotPrintChanged(EventArgs e)
        {
            if (this.BackgroundNotPrintChanged != null)
            {
                this.BackgroundNotPrintChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private bool _IsGray = false;

        /// <summary>
        /// 获取或设置元素是否以灰度显示。
        /// </summary>
        [Browsable(false)]
        public bool IsGray
        {
            get
            {
                return this._IsGray;
            }
            set
            {
                if (this._IsGray != value)
                {
                    this._IsGray = value;
                    this.OnIsGrayChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler IsGrayChanged;

        protected virtual void OnIsGrayChanged(EventArgs e)
        {
            if (this.IsGrayChanged != null)
            {
                this.IsGrayChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// The default of true lets background elements follow the container's gray state with no
        /// extra setup.
        /// </summary>
        private bool _AutoBackground = true;

        /// <summary>
        /// 获取或设置元素是否随所在容器自动灰显背景。
        /// </summary>
        [Browsable(false)]
        public bool AutoBackground
        {
            get
            {
                return this._AutoBackground;
            }
            set
            {
                if (this._AutoBackground != value)
                {
                    this._AutoBackground = value;
                    // Switching it on recomputes IsGray at once. Switching it off keeps the
                    // current IsGray.
                    this.UpdateGray();
                }
            }
        }

        /// <summary>
        /// 将颜色转换为屏幕上显示的颜色：灰显时淡化。
        /// </summary>
        protected internal Color ToVirtualColor(Color color)
        {
            // Only fully transparent colors are exempt. Partly transparent colors are still
            // lightened when gray.
            if (color.A == 0)
            {
                return color;
            }
            if (this.IsGray)
            {
                // LightLight is applied twice so a gray element fades further than one pass would
                // give, as SideLine does.
                return ControlPaint.LightLight(ControlPaint.LightLight(color));
            }
            return color;
        }
        #endregion

        #region 区域
        /// <summary>
        /// Not serialized, so the first refresh after deserialization covers only the current
        /// region.
        /// </summary>
        [NonSerialized]
        private RectangleF _LastVisualRegion;

        /// <summary>
        /// 获取需要刷新的区域：上次刷新时的区域与当前区域之和，使移开后留下的旧区域也被重绘。
        /// </summary>
        protected RectangleF GetVisualUpdateRegion()
        {
            RectangleF region = this.Region;
            RectangleF result = region;
            // Empty rectangles are not passed to RectangleF.Union, which would stretch the result
            // to the origin. For example, with an empty region at (0,0) and a current region of
            // (20,0,10,10), Union would give (0,0,30,10).
            if (!this._LastVisualRegion.IsEmpty)
            {
                result = region.IsEmpty ? this._LastVisualRegion : RectangleF.Union(this._LastVisualRegion, region);
            }
            // Each call records the current region. For example, if the last region is (0,0,10,10)
            // and the current one is (20,0,10,10), this call returns (0,0,30,10), and a second
            // call returns only (20,0,10,10). Call it once per refresh.
            this._LastVisualRegion = region;
            return result;
        }

        /// <summary>
        /// 获取元素的默认大小。
        /// </summary>
        protected internal virtual SizeF DefauteSize
        {
            // The base returns a zero size. Derived elements that need a real size override it.
            get
            {
                return new SizeF();
            }
        }
        #endregion

        #region 输入消息
        /// <summary>
        /// Not serialized, so it starts false, and the first move onto the element raises
        /// MouseEnter.
        /// </summary>
        [NonSerialized]
        private bool _MouseEntered;

        [field: NonSerialized]
        public event MouseEventHandler MouseEnter;

        [field: NonSerialized]
        public event MouseEventHandler MouseMove;

        protected virtual void OnMouseEnter(MouseEventArgs e)
        {
            if (this.MouseEnter != null)
            {
                this.MouseEnter(this, e);
            }
        }

        protected internal virtual void OnMouseDown(MouseEventArgs e)
        {
        }

        protected internal virtual void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// MouseEnter is raised by the first move that lands on the element after a move that
        /// did not.
        /// </summary>
        protected internal virtual void OnMouseMove(MouseEventArgs e)
        {
            bool contain = this.Contain(e.GSPoint);
            if (contain && !this._MouseEntered)
            {
                // Set before OnMouseEnter, so MouseEnter handlers already see the entered state.
                this._MouseEntered = true;
                this.OnMouseEnter(e);
            }
            // A move off the element clears the flag, so the next move onto it raises MouseEnter
            // again. No leave event is raised here.
            this._MouseEntered = contain;
            // MouseMove is raised for every move, whether or not the point lies on the element.
            if (this.MouseMove != null)
            {
                this.MouseMove(this, e);
            }
        }

        protected internal virtual void OnMouseClick(MouseEventArgs e)
        {
        }

        protected internal virtual void OnMouseDoubleClick(MouseEventArgs e)
        {
        }

        protected internal virtual void OnKeyDown(KeyEventArgs e)
        {
        }

        protected internal virtual void OnKeyUp(KeyEventArgs e)
        {
        }

        protected internal virtual void OnKeyPress(KeyPressEventArgs e)
        {
        }

        protected internal virtual void OnDragDrop(DragMouseEventArgs e)
        {
        }

        protected internal virtual void OnDragEnter(DragMouseEventArgs e)
        {
        }

        protected internal virtual void OnDragOver(DragMouseEventArgs e)
        {
        }

        protected internal virtual void OnDragLeave(EventArgs e)
        {
        }
        #endregion

        #region 操作
        [field: NonSerialized]
        public event OperateEventHandler OperateEnd;

        [field: NonSerialized]
        public event OperateEventHandler OperateStateChanged;

        /// <summary>
        /// 一个操作（移动、缩放、旋转……）开始时调用。
        /// </summary>
        protected virtual void OnOperateStart(OperateEventArgs e)
        {
        }

        protected virtual void OnOperateEnd(OperateEventArgs e)
        {
            if (this.OperateEnd != null)
            {
                this.OperateEnd(this, e);
            }
        }

        protected virtual void OnOperateStateChanged(OperateEventArgs e)
        {
            if (this.OperateStateChanged != null)
            {
                this.OperateStateChanged(this, e);
            }
        }

        /// <summary>
        /// 接收一个操作。
        /// </summary>
        public virtual void SendOperate(OperateInfo operate)
        {
        }

        /// <summary>
        /// 接收一个命令。
        /// </summary>
        public virtual void SendCommand(OperateInfo operate)
        {
        }

        /// <summary>
        /// 检查操作对本元素的状态；元素本身不改变它。
        /// </summary>
        public virtual OperateInfo CheckOperateState(OperateInfo operate)
        {
            // The base accepts every operation as it is given.
            return operate;
        }
        #endregion

        #region 释放
        /// <summary>
        /// 释放元素：取消对所在容器的订阅。
        /// </summary>
        public virtual void Dispose()
        {
            // Detaching stops the container's event from keeping this element reachable. Container
            // itself is not cleared.
            if (this._Container != null)
            {
                this._Container.IsGrayChanged -= new EventHandler(this.Container_IsGrayChanged);
            }
        }
        #endregion
    }
}
