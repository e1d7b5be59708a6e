using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Documents;
using Fennerel.Forms.Drawing;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// 视图：显示并编辑一个文档的控件，带标尺和滚动条
    /// </summary>
    /// <remarks>
    /// The world is drawn scaled by ZoomScale and moved by OriginLocation (in world units), so a
    /// world point p lands on ZoomScale * (p + OriginLocation), measured in GraphicsUnit from the
    /// point where both rulers read their zero. The origin follows the scroll bars and the
    /// padding, so world zero sits at the inner corner of the rulers when nothing is scrolled.
    /// </remarks>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class View : UserControl, IGraphicsReadjust, IImpressOperate
    {
        private Scale _HorizontalScale = new Scale();
        private Scale _VerticalScale = new Scale();
        private HScrollBar hScrollBar = new HScrollBar();
        private VScrollBar vScrollBar = new VScrollBar();

        public View()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            _HorizontalScale.Dock = DockStyle.Top;
            _VerticalScale.Dock = DockStyle.Left;
            hScrollBar.Dock = DockStyle.Bottom;
            vScrollBar.Dock = DockStyle.Right;
            // The rulers take no focus, so a click on the view keeps the keyboard on the view.
            _HorizontalScale.TabStop = _VerticalScale.TabStop = false;
            hScrollBar.ValueChanged += new EventHandler(ScrollBar_ValueChanged);
            vScrollBar.ValueChanged += new EventHandler(ScrollBar_ValueChanged);
            // Docking starts from the control added last: the vertical scroll bar takes the whole
            // right edge, the horizontal one the bottom, the vertical ruler the left edge from the
            // top, and the horizontal ruler the top edge right of the vertical ruler.
            this.Controls.Add(_HorizontalScale);
            this.Controls.Add(_VerticalScale);
            this.Controls.Add(hScrollBar);
            this.Controls.Add(vScrollBar);
        }

        #region 文档
        private Document _Document;
        /// <summary>
        /// 视图的文档
        /// </summary>
        [Browsable(false)]
        public Document Document
        {
            get { return _Document; }
            set
            {
                if (_Document != value)
                {
                    ObjectReplaceEventArgs<Document> e = new ObjectReplaceEventArgs<Document>(_Document, value);
                    _Document = value;
                    this.OnDocumentReplaced(e);
                }
            }
        }

        public event EventHandler<ObjectReplaceEventArgs<Document>> DocumentReplaced;
        protected virtual void OnDocumentReplaced(ObjectReplaceEventArgs<Document> e)
        {
            if (this.DocumentReplaced != null)
            {
                this.DocumentReplaced(this, e);
            }
        }

        private FileInfo _File;
        /// <summary>
        /// 文档的文件，新文档为null
        /// </summary>
        [Browsable(false)]
        public FileInfo File
        {
            get { return _File; }
        }

        /// <summary>
        /// 创建此视图的新文档；调用者把它设为Document。基础视图没有文档类型，返回null。
        /// </summary>
        public virtual Document NewDocument()
        {
            return null;
        }

        /// <summary>
        /// The new document becomes this view's document before it loads, so handlers of the
        /// document's events (hooked in OnDocumentReplaced) see the load.
        /// </summary>
        public virtual void OpenDocument(string file_name)
        {
            Document document = this.NewDocument();
            this.Document = document;
            document.Load(file_name);
            this._File = new FileInfo(file_name);
        }

        public virtual void SaveDocument(string file_name)
        {
            this.Document.Store(file_name);
            this._File = new FileInfo(file_name);
        }

        public virtual void CloseDocument()
        {
            this.Document = null;
            this._File = null;
        }
        #endregion

        private bool _CanEditFlag = true;
        /// <summary>
        /// 是否可以编辑（是否把键盘、鼠标和拖放交给文档）
        /// </summary>
        public bool CanEditFlag
        {
            get { return _CanEditFlag; }
            set { _CanEditFlag = value; }
        }

        #region IGraphicsReadjust 成员
        private PointF _OriginLocation;
        private SizeF _ZoomScale = new SizeF(1f, 1f);
        private GraphicsUnit _GraphicsUnit = GraphicsUnit.Millimeter;
        private float _GraphicsAngle;

        public event EventHandler OriginLocationChanged;
        public event EventHandler GraphicsUnitChanged;
        public event EventHandler GraphicsAngleChanged;
        public event EventHandler ZoomScaleChanged;

        /// <summary>
        /// 图像原点位置（世界单位）
        /// </summary>
        public PointF OriginLocation
        {
            get { return _OriginLocation; }
            set
            {
                if (_OriginLocation != value)
                {
                    _OriginLocation = value;
                    this.OnOriginLocationChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 缩放比
        /// </summary>
        public SizeF ZoomScale
        {
            get { return _ZoomScale; }
            set
            {
                if (_ZoomScale != value)
                {
                    _ZoomScale = value;
                    this.OnZoomScaleChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 图像单位
        /// </summary>
        public GraphicsUnit GraphicsUnit
        {
            get { return _GraphicsUnit; }
            set
            {
                if (_GraphicsUnit != value)
                {
                    _GraphicsUnit = value;
                    this.OnGraphicsUnitChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 图像方向
        /// </summary>
        public float GraphicsAngle
        {
            get { return _GraphicsAngle; }
            set
            {
                if (_GraphicsAngle != value)
                {
                    _GraphicsAngle = value;
                    this.OnGraphicsAngleChanged(EventArgs.Empty);
                }
            }
        }

        public virtual PointF CheckOriginLocation()
        {
            return this.OriginLocation;
        }

        public virtual SizeF CheckZoomScale()
        {
            return this.ZoomScale;
        }

        public GraphicsUnit CheckGraphicsUnit()
        {
            return this.GraphicsUnit;
        }

        public virtual float CheckGraphicsAngle()
        {
            return this.GraphicsAngle;
        }

        /// <summary>
        /// Puts this view's own transform on the graphics (a canvas adds its own after it): the
        /// unit, the rulers' zero point, the zoom, the origin and the angle. The drawing rectangle,
        /// given in device pixels (a paint's clip), follows into world units, where the canvas
        /// compares it with its elements' regions.
        /// </summary>
        public bool ReadjustGraphics(DrawGraphics ds)
        {
            GraphicsTransform.SetPageUnit(ds.Graphics, this.GraphicsUnit);
            PointF start = this.ScaleZeroPoint;
            GraphicsTransform.DeviceToWorld(ds.Graphics, ref start);
            ds.MoveGraphicsOrigin(start);
            ds.ScaleGraphics(this.ZoomScale);
            ds.MoveGraphicsOrigin(this.OriginLocation);
            ds.RotateGraphics(this.GraphicsAngle);
            RectangleF rect = ds.DrawRectangle;
            GraphicsTransform.DeviceToWorld(ds.Graphics, ref rect);
            ds.DrawRectangle = rect;
            return true;
        }

        protected virtual void OnOriginLocationChanged(EventArgs e)
        {
            this.Invalidate();
            if (this.OriginLocationChanged != null)
            {
                this.OriginLocationChanged(this, e);
            }
        }

        /// <summary>
        /// The scroll range and the origin depend on the zoom, so both are worked out again
        /// before the event.
        /// </summary>
        protected virtual void OnZoomScaleChanged(EventArgs e)
        {
            this.UpdateScrollBars();
            this.OriginLocation = this.CalculateOriginLocation();
            this.Invalidate();
            if (this.ZoomScaleChanged != null)
            {
                this.ZoomScaleChanged(this, e);
            }
        }

        protected virtual void OnGraphicsUnitChanged(EventArgs e)
        {
            this.UpdateScrollBars();
            this.OriginLocation = this.CalculateOriginLocation();
            this.Invalidate();
            if (this.GraphicsUnitChanged != null)
            {
                this.GraphicsUnitChanged(this, e);
            }
        }

        protected virtual void OnGraphicsAngleChanged(EventArgs e)
        {
            this.Invalidate();
            if (this.GraphicsAngleChanged != null)
            {
                this.GraphicsAngleChanged(this, e);
            }
        }
        #endregion

        #region 标尺、滚动与显示区域
        /// <summary>
        /// 水平标尺
        /// </summary>
        [Browsable(false)]
        public Scale HorizontalScale
        {
            get { return _HorizontalScale; }
        }

        /// <summary>
        /// 垂直标尺
        /// </summary>
        [Browsable(false)]
        public Scale VerticalScale
        {
            get { return _VerticalScale; }
        }

        /// <summary>
        /// The client point (pixels) where both rulers read zero: the horizontal ruler starts at
        /// its left edge and the vertical one at its top edge.
        /// </summary>
        private PointF ScaleZeroPoint
        {
            get
            {
                return new PointF(_HorizontalScale.Visible ? _HorizontalScale.Left : 0, _VerticalScale.Visible ? _VerticalScale.Top : 0);
            }
        }

        /// <summary>
        /// The client area (pixels) not covered by the rulers and scroll bars.
        /// </summary>
        protected Rectangle DrawingArea
        {
            get
            {
                int left = _VerticalScale.Visible ? _VerticalScale.Right : 0;
                int top = _HorizontalScale.Visible ? _HorizontalScale.Bottom : 0;
                int right = vScrollBar.Visible ? vScrollBar.Left : this.ClientSize.Width;
                int bottom = hScrollBar.Visible ? hScrollBar.Top : this.ClientSize.Height;
                return new Rectangle(left, top, System.Math.Max(right - left, 0), System.Math.Max(bottom - top, 0));
            }
        }

        /// <summary>
        /// 文档显示的大小（世界单位）
        /// </summary>
        [Browsable(false)]
        public virtual SizeF DisplaySize
        {
            get { return SizeF.Empty; }
        }

        public event EventHandler DisplaySizeChanged;
        protected virtual void OnDisplaySizeChanged(EventArgs e)
        {
            this.SetWorkgroundSize(this.DisplaySize);
            if (this.DisplaySizeChanged != null)
            {
                this.DisplaySizeChanged(this, e);
            }
        }

        private SizeF _WorkgroundSize;
        /// <summary>
        /// 设置工作区的大小（世界单位），滚动条按缩放后的大小滚动
        /// </summary>
        public void SetWorkgroundSize(SizeF size)
        {
            _WorkgroundSize = size;
            this.UpdateScrollBars();
            this.OriginLocation = this.CalculateOriginLocation();
            this.Invalidate();
        }

        /// <summary>
        /// Each bar spans the zoomed work ground in pixels plus the padding, and a page is the
        /// visible part; a bar is disabled while everything fits.
        /// </summary>
        private void UpdateScrollBars()
        {
            SizeF size = new SizeF(_WorkgroundSize.Width * this.ZoomScale.Width, _WorkgroundSize.Height * this.ZoomScale.Height);
            using (Graphics g = this.CreateGraphics())
            {
                g.PageUnit = this.GraphicsUnit;
                GraphicsTransform.WorldToDevice(g, ref size);
            }
            Rectangle area = this.DrawingArea;
            SetScrollBar(hScrollBar, (int)size.Width + this.Padding.Horizontal, area.Width);
            SetScrollBar(vScrollBar, (int)size.Height + this.Padding.Vertical, area.Height);
        }

        private static void SetScrollBar(ScrollBar bar, int length, int page)
        {
            page = System.Math.Max(page, 1);
            bar.Maximum = System.Math.Max(length, page);
            bar.LargeChange = page;
            bar.SmallChange = System.Math.Max(page / 10, 1);
            bar.Enabled = length > page;
            bar.Value = System.Math.Min(bar.Value, bar.Maximum - page);
        }

        /// <summary>
        /// 计算原点：世界零点放在标尺内角加上Padding处，再减去滚动的距离
        /// </summary>
        protected virtual PointF CalculateOriginLocation()
        {
            Rectangle area = this.DrawingArea;
            PointF zero = this.ScaleZeroPoint;
            PointF point = new PointF(area.Left - zero.X + this.Padding.Left - hScrollBar.Value, area.Top - zero.Y + this.Padding.Top - vScrollBar.Value);
            using (Graphics g = this.CreateGraphics())
            {
                g.PageUnit = this.GraphicsUnit;
                GraphicsTransform.DeviceToWorld(g, ref point);
            }
            return new PointF(point.X / this.ZoomScale.Width, point.Y / this.ZoomScale.Height);
        }

        private void ScrollBar_ValueChanged(object sender, EventArgs e)
        {
            ScrollBar bar = (ScrollBar)sender;
            this.OnScroll(new ScrollEventArgs(ScrollEventType.EndScroll, bar.Value,
                bar == hScrollBar ? ScrollOrientation.HorizontalScroll : ScrollOrientation.VerticalScroll));
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            this.OriginLocation = this.CalculateOriginLocation();
            base.OnScroll(se);
        }

        protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            if (vScrollBar.Enabled)
            {
                int value = vScrollBar.Value - e.Delta / 120 * vScrollBar.SmallChange;
                vScrollBar.Value = System.Math.Max(vScrollBar.Minimum, System.Math.Min(value, vScrollBar.Maximum - vScrollBar.LargeChange));
            }
            base.OnMouseWheel(e);
        }

        /// <summary>
        /// The arrow keys go to the canvas (they move the selected elements) instead of moving the
        /// focus to another control.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// A click gives the view the keyboard unless a control in it has it, as .NET's UserControl
        /// does; Mono's does not when the view is already its form's active control.
        /// </summary>
        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (!this.ContainsFocus)
                this.Focus();
            base.OnMouseDown(e);
        }

        /// <summary>
        /// The rulers and bars are docked by the base layout; the scroll range and the origin
        /// follow the new drawing area.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (this.IsHandleCreated)
            {
                this.UpdateScrollBars();
                this.OriginLocation = this.CalculateOriginLocation();
            }
        }

        /// <summary>
        /// 绘制视图自身的内容（在文档之后）；基础视图不绘制
        /// </summary>
        protected virtual void Draw(DrawGraphics graphics)
        {
        }
        #endregion

        #region 属性编辑
        /// <summary>
        /// 属性窗口编辑的对象
        /// </summary>
        [Browsable(false)]
        public virtual object[] PropertyEditingObjects
        {
            get { return null; }
        }

        public event EventHandler PropertyEditingObjectsChanged;
        protected virtual void OnPropertyEditingObjectsChanged(EventArgs e)
        {
            if (this.PropertyEditingObjectsChanged != null)
            {
                this.PropertyEditingObjectsChanged(this, e);
            }
        }
        #endregion

        #region 打印
        private PageSettings _PageSettings = new PageSettings();
        /// <summary>
        /// 打印的页面设置
        /// </summary>
        public PageSettings PageSettings
        {
            get { return _PageSettings; }
            set { _PageSettings = value; }
        }

        /// <summary>
        /// 打印前设置打印机（页码范围、打印机）；基础视图不改变打印机
        /// </summary>
        public virtual void InitialPrinter(PrinterSettings printer)
        {
        }

        public virtual void PreparePrint(PrintArgs e)
        {
        }

        /// <summary>
        /// The base view draws its own content on the page; a view that prints more pages sets
        /// HasMorePages after this call.
        /// </summary>
        public virtual void PrintPage(PrintPageArgs e)
        {
            this.Draw(e.DrawGraphics);
        }

        public virtual void PostPrint(PrintArgs e)
        {
        }
        #endregion

        #region IImpressOperate 成员
        public event OperateEventHandler OperateStateChanged;
        protected virtual void OnOperateStateChanged(OperateEventArgs e)
        {
            if (this.OperateStateChanged != null)
            {
                this.OperateStateChanged(this, e);
            }
        }

        /// <summary>
        /// 查询操作状态；基础视图原样返回
        /// </summary>
        public virtual OperateInfo CheckOperateState(OperateInfo operate_info)
        {
            return operate_info;
        }

        public virtual void SendCommand(OperateInfo e)
        {
        }

        public virtual void SendOperate(OperateInfo e)
        {
        }
        #endregion
    }
}
