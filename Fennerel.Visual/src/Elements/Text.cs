/*
 * Draws a text element: a rectangle graph filled with BackgroundColor, framed by up to four border
 * sides from SideFrame, with DisplayText laid out inside at the element's angle. NormalDisplay
 * uses real colours and pens for image, print and print preview output and virtual ones otherwise.
 * On image or print output it omits sides marked as background when BackgroundNotPrint is set.
 * FrameIsBackground is copied into each present side's IsBackground whenever it or SideFrame
 * changes, and the container's IsGrayChanged event sets the sides' IsGray from it. Region grows
 * the base region by the border widths so refreshes cover the frame.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using Fennerel.Measurement;
using Fennerel.Comment;
using Fennerel.Math.Design;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.VectorGraphics;
namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// Both constructors build a VectorGraphics.Rectangle graph, switch off control points, enable
    /// the four outer frame sides, mark the element active and load default text from resources.
    /// </summary>
    [Serializable]
    public class Text: DataElement
    {
        #region 基本方法
        /// <summary>鼠标双击事件虚方法</summary>
        /// <param name="e">参数</param>
        protected internal override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // The input box opens only when the element is already in inside-editing mode and
            // Capture hits the double-click point.
            base.OnMouseDoubleClick(e);
            if (this.IsInsideEditing)
            {
                if (Capture(e.GSPoint))
                {
                    this.ShowInputBox(e.DrawGraphics);
                }
            }
        }
        protected override void OnIsSelectedChanged(EventArgs e)
        {
            // Losing selection ends inside editing and closes the input box before the base raises
            // its notification.
            if (!this.IsSelected)
            {
                this.IsInsideEditing = false;
                this.CloseInputBox();
            }
            base.OnIsSelectedChanged(e);
        }
        #endregion
        #region 属性
        /// <summary>
        /// Hidden from the property grid and forwarded to base. NormalDisplay reads it together
        /// with each side's IsBackground to decide whether that side is drawn on image or print
        /// output.
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new bool BackgroundNotPrint
        {
            get
            {
                return base.BackgroundNotPrint;
            }
            set
            {
                base.BackgroundNotPrint = value;
            }
        }
        #endregion
        #region 显示
        protected override void NormalDisplay(DrawGraphics ds)
        {
            // Only a VectorGraphics.Rectangle graph gets a fill and border. The text section
            // further down is drawn whatever the graph is.
            Fennerel.VectorGraphics.Rectangle tmp_Rectangle = Graph as Fennerel.VectorGraphics.Rectangle;
            if (tmp_Rectangle != null)
            {
                // The side lines below make Origin–DotOne the left edge, DotTwo–DotThree the
                // right, Origin–DotTwo the top and DotOne–DotThree the bottom. This order
                // therefore walks the perimeter and closes back at Origin instead of crossing the
                // rectangle.
                PointF[] points = new PointF[] 
                {
                     tmp_Rectangle.Origin,
                     tmp_Rectangle.DotOne,
                     tmp_Rectangle.DotThree,
                     tmp_Rectangle.DotTwo,
                     tmp_Rectangle.Origin,
                };
                // Image, print and print preview fill with the real BackgroundColor; any other
                // target fills with its virtual colour. A new brush is made on each draw.
                if (ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview)
                {
                    ds.Graphics.FillPolygon(new SolidBrush(this.BackgroundColor), points);
                }
                else
                {
                    ds.Graphics.FillPolygon(new SolidBrush(this.ToVirtualColor(this.BackgroundColor)), points);
                }
                //边框
                if (this.SideFrame.LeftSide != null)
                {
                    // Image and print output skip a side only when BackgroundNotPrint is set and
                    // that side is marked as background. Print preview always draws it with the
                    // real pen, and other targets use VirtualPen. The right, top and bottom sides
                    // follow the same rule.
                    if (ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Print)
                    {                        
                        if(!(this.BackgroundNotPrint && SideFrame.LeftSide.IsBackground))
                            ds.Graphics.DrawLine(this.SideFrame.LeftSide.Pen, tmp_Rectangle.Origin, tmp_Rectangle.DotOne);
                    }
                    else if (ds.DrawTarget == DrawTarget.PrintPreview)
                    {
                        ds.Graphics.DrawLine(SideFrame.LeftSide.Pen, tmp_Rectangle.Origin, tmp_Rectangle.DotOne);
                    }
                    else
                    {
                        ds.Graphics.DrawLine(this.SideFrame.LeftSide.VirtualPen, tmp_Rectangle.Origin, tmp_Rectangle.DotOne);
                    }
                }
                if (this.SideFrame.RightSide != null)
                {
                    if (ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Print)
                    {                        
                        if (!(this.BackgroundNotPrint && SideFrame.RightSide.IsBackground))
                            ds.Graphics.DrawLine(this.SideFrame.RightSide.Pen, tmp_Rectangle.DotTwo, tmp_Rectangle.DotThree);
                    }
                    else if (ds.DrawTarget == DrawTarget.PrintPreview)
                    {
                        ds.Graphics.DrawLine(SideFrame.RightSide.Pen, tmp_Rectangle.DotTwo, tmp_Rectangle.DotThree);
                    }
                    else
                    {
                        ds.Graphics.DrawLine(this.SideFrame.RightSide.VirtualPen, tmp_Rectangle.DotTwo, tmp_Rectangle.DotThree);
                    }
                }
                if (this.SideFrame.TopSide != null)
                {
                    // flagOne points from the top's right end toward Origin. Its Length is set to
                    // half a vertical side's width and applied past each end, lengthening the top
                    // line to cover the corners of the left and right sides. E.g. top from (0, 0)
                    // to (30, 0) with left width 2 and right width 4 gives dotOne (-1, 0) and
                    // dotTwo (32, 0).
                    Vector2D flagOne = tmp_Rectangle.Origin - tmp_Rectangle.DotTwo;
                    Dot2D dotOne = tmp_Rectangle.Origin;
                    Dot2D dotTwo = tmp_Rectangle.DotTwo;
                    if (SideFrame.LeftSide != null)
                    {
                        flagOne.Length = SideFrame.LeftSide.Width * 0.5f;
                        dotOne = tmp_Rectangle.Origin + flagOne;
                    }
                    if (SideFrame.RightSide != null)
                    {
                        flagOne.Length = SideFrame.RightSide.Width * 0.5f;
                        dotTwo = tmp_Rectangle.DotTwo - flagOne;
                    }
                    if (ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Print)
                    {                        
                        if (!(this.BackgroundNotPrint && SideFrame.TopSide.IsBackground))
                            ds.Graphics.DrawLine(this.SideFrame.TopSide.Pen, dotOne, dotTwo);
                    }
                    else if (ds.DrawTarget == DrawTarget.PrintPreview)
                    {
                        ds.Graphics.DrawLine(SideFrame.TopSide.Pen, dotOne, dotTwo);
                    }
                    else
                    {
                        ds.Graphics.DrawLine(this.SideFrame.TopSide.VirtualPen, dotOne, dotTwo);
                    }
                }
                if (this.SideFrame.BottomSide != null)
                {
                    // Same corner extension as the top side, measured along DotOne–DotThree. A
                    // missing left or right side leaves that end exactly at the corner.
                    Vector2D flagOne = tmp_Rectangle.DotOne - tmp_Rectangle.DotThree;
                    Dot2D dotOne = tmp_Rectangle.DotOne;
                    Dot2D dotTwo = tmp_Rectangle.DotThree;
                    if (SideFrame.LeftSide != null)
                    {
                        flagOne.Length = SideFrame.LeftSide.Width * 0.5f;
                        dotOne = tmp_Rectangle.DotOne + flagOne;
                    }
                    if (SideFrame.RightSide != null)
                    {
                        flagOne.Length = SideFrame.RightSide.Width * 0.5f;
                        dotTwo = tmp_Rectangle.DotThree - flagOne;
                    }
                    if (ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Print)
                    {                        
                        if (!(this.BackgroundNotPrint && SideFrame.BottomSide.IsBackground))
                            ds.Graphics.DrawLine(this.SideFrame.BottomSide.Pen, dotOne, dotTwo);
                    }
                    else if (ds.DrawTarget == DrawTarget.PrintPreview)
                    {
                        ds.Graphics.DrawLine(SideFrame.BottomSide.Pen, dotOne, dotTwo);
                    }
                    else
                    {
                        ds.Graphics.DrawLine(this.SideFrame.BottomSide.VirtualPen, dotOne, dotTwo);
                    }
                }
                //边框End                
            }
            //绘制文本
            if (!string.IsNullOrEmpty(this.DisplayText))
            {
                // The state is saved, the origin is moved to the rectangle's top-left corner and
                // the graphics are rotated by Angle, so the text turns about that corner. drawRect
                // is the same rectangle shifted to (0, 0) in the new coordinates. ds.Load restores
                // the saved state after drawing.
                DrawGraphicsState gs = ds.Save();
                ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                ds.RotateGraphics((float)this.Angle);
                RectangleF drawRect = this.SizeRectangle.ParallelRectangle;
                drawRect.Offset(-this.SizeRectangle.ParallelRectangle.X, -this.SizeRectangle.ParallelRectangle.Y);
                StringFormat strFmt = new StringFormat();
                // The StringFormat is freshly created, so the else branch only keeps the vertical
                // flag clear.
                if (DirectionVertical)
                {
                    strFmt.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                else
                {
                    strFmt.FormatFlags &= ~StringFormatFlags.DirectionVertical;
                }
                // Left alignment takes HorizontalBlank off the left edge and right alignment off
                // the right edge; centre and any other value keep the full width. E.g. width 30
                // with HorizontalBlank 2 gives x 2 and width 28 for Left, and x 0 and width 28 for
                // Right.
                switch (this.TextFormat.Horizontal)
                {
                    case HorizontalAlignment.Center:
                        strFmt.Alignment = System.Drawing.StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Left:
                        strFmt.Alignment = System.Drawing.StringAlignment.Near;
                        drawRect = new RectangleF(drawRect.Left + this.TextFormat.HorizontalBlank, drawRect.Top, drawRect.Width - this.TextFormat.HorizontalBlank, drawRect.Height);
                        break;
                    case HorizontalAlignment.Right:
                        drawRect = new RectangleF(drawRect.Left, drawRect.Top, drawRect.Width - this.TextFormat.HorizontalBlank, drawRect.Height);
                        strFmt.Alignment = System.Drawing.StringAlignment.Far;
                        break;
                    default:
                        strFmt.Alignment = System.Drawing.StringAlignment.Center;
                        break;
                }
                switch (this.TextFormat.Vertical)
                {
                    case VerticalAlignment.Center:
                        strFmt.LineAlignment = System.Drawing.StringAlignment.Center;
                        break;
                    case VerticalAlignment.Top:
                        // Top uses Near and Bottom uses Far, and each takes VerticalBlank from the
                        // top or bottom of the rectangle.
                        drawRect = new RectangleF(drawRect.Left, drawRect.Top + this.TextFormat.VerticalBlank, drawRect.Width, drawRect.Height - this.TextFormat.VerticalBlank);
                        strFmt.LineAlignment = System.Drawing.StringAlignment.Near;
                        break;
                    case VerticalAlignment.Bottom:
                        drawRect = new RectangleF(drawRect.Left, drawRect.Top, drawRect.Width, drawRect.Height - this.TextFormat.VerticalBlank);
                        strFmt.LineAlignment = System.Drawing.StringAlignment.Far;
                        break;
                    default:
                        strFmt.LineAlignment = System.Drawing.StringAlignment.Center;
                        break;
                }
                // Shrinking replaces only this local font, so the element's Font property keeps
                // its size.
                Font drawFont = this.Font;
                string text = this.DisplayText;
                if (this.AutoAdjectFontSize)
                {
                    // The measuring width is drawRect.Width cast to int, so a fractional width
                    // such as 27.6 is measured as 27.
                    SizeF size = GraphicsTransform.MeasureString(ds.Graphics, text, drawFont, (int)drawRect.Width, strFmt);
                    // The font size drops by 0.1 per pass until the text height fits. A new Font
                    // is made on every pass. The loop stops before the size would reach zero.
                    while (size.Height > drawRect.Height && drawFont.Size > 0.1f)
                    {
                        //只能缩小0.1$point;
                        drawFont = new Font(drawFont.FontFamily, drawFont.Size - 0.1f, drawFont.Style, drawFont.Unit, drawFont.GdiCharSet, drawFont.GdiVerticalFont);
                        size = GraphicsTransform.MeasureString(ds.Graphics, text, drawFont, (int)drawRect.Width, strFmt);
                    }
                }
                // Text colour follows the same target rule as the fill: real FontColor for image,
                // print and print preview, and the virtual colour otherwise.
                if (ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview)
                {
                    GraphicsTransform.DrawString(ds.Graphics, text, drawFont, new System.Drawing.SolidBrush(this.FontColor), drawRect, strFmt);
                }
                else
                {
                    GraphicsTransform.DrawString(ds.Graphics, text, drawFont, new System.Drawing.SolidBrush(this.ToVirtualColor(this.FontColor)), drawRect, strFmt);
                }
                ds.Load(gs);
            }
        }
        #endregion
        #region 边框
        /// <summary>
        /// Each constructor replaces this with a frame configured for the element, so the initial
        /// instance is only a default until construction finishes.
        /// </summary>
        private SideFrame _SideFrame = new SideFrame();
        #endregion
        #region 编辑
        public Text(PointF location, bool b_create)
            : base(location, b_create)
        {
            // While creating, the rectangle starts at 2 by 2 at the click, and size handle 3
            // becomes the current operate item for the following drag. Otherwise the rectangle
            // takes DefauteSize.
            if (b_create)
            {
                Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, new SizeF(2, 2)));
                SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, this.DefauteSize));
            }
            this.Transforms.ControlPointsViald = false;
            // The frame enables the left, right, top and bottom sides and disables the
            // LeftTopToRightBottom, RightTopToLeftBottom, TopToBottom and LeftToRight lines. Only
            // the four outer sides are drawn by NormalDisplay.
            _SideFrame = new SideFrame();
            _SideFrame.LeftSideValid = true;
            _SideFrame.RightSideValid = true;
            _SideFrame.TopSideValid = true;
            _SideFrame.BottomSideValid = true;
            _SideFrame.LeftTopToRightBottomLineValid = false;
            _SideFrame.RightTopToLeftBottomLineValid = false;
            _SideFrame.TopToBottomLineValid = false;
            _SideFrame.LeftToRightLineValid = false;
            this.IsActived = true;
            this.Text = Fennerel.Visual.Properties.Resources.Text_Content;
        }
        public Text()
        {
            // Same setup as the public non-creating path, with the rectangle placed at the origin
            // in DefauteSize.
            this.Transforms.ControlPointsViald = false;
            Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(new Point(), this.DefauteSize));
            _SideFrame = new SideFrame();
            _SideFrame.LeftSideValid = true;
            _SideFrame.RightSideValid = true;
            _SideFrame.TopSideValid = true;
            _SideFrame.BottomSideValid = true;
            _SideFrame.LeftTopToRightBottomLineValid = false;
            _SideFrame.RightTopToLeftBottomLineValid = false;
            _SideFrame.TopToBottomLineValid = false;
            _SideFrame.LeftToRightLineValid = false;

            this.IsActived = true;
            this.Text = Fennerel.Visual.Properties.Resources.Text_Content;
        }
        /// <summary>
        /// NonSerialized on the backing field keeps subscribers out of the serialized element.
        /// </summary>
        [field:NonSerialized]
        public event EventHandler SideFrameChanged;
        protected virtual void OnSideFrameChanged(EventArgs e)
        {
            // Subscribers run first, then a refresh of the visual update region is requested.
            if (this.SideFrameChanged != null)
            {
                this.SideFrameChanged(this, e);
            }
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }
        #endregion
        #region
        protected internal override SizeF DefauteSize
        {
            get
            {
                // Fixed 30 by 10 size used by the constructors when the element is not being
                // created by a drag.
                return new SizeF(30, 10);
            }
        }
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Text_SideFrame_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Text_SideFrame_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public SideFrame SideFrame
        {
            get
            {
                return this._SideFrame;
            }
            set
            {
                // For a different frame, FrameIsBackground is pushed into each present side of the
                // new frame before SideFrameChanged is raised. The new sides therefore follow the
                // element's setting at once.
                if (this._SideFrame != value)
                {
                    this._SideFrame = value;
                    if (this.SideFrame.LeftSide != null)
                    {
                        SideFrame.LeftSide.IsBackground = this.FrameIsBackground;
                    }
                    if (this.SideFrame.RightSide != null)
                    {
                        SideFrame.RightSide.IsBackground = this.FrameIsBackground;
                    }
                    if (this.SideFrame.TopSide != null)
                    {
                        SideFrame.TopSide.IsBackground = this.FrameIsBackground;
                    }
                    if (this.SideFrame.BottomSide != null)
                    {
                        SideFrame.BottomSide.IsBackground = this.FrameIsBackground;
                    }
                    OnSideFrameChanged(EventArgs.Empty);
                }
            }
        }
        public override RectangleF Region
        {
            get
            {
                // The base region is inflated on both sides: horizontally by the wider of left and
                // right, and vertically by the wider of top and bottom. E.g. base (0, 0, 30, 10)
                // with left 1, right 3, top 2, bottom 0 inflates by (3, 2) to (-3, -2, 36, 14).
                // This covers the half-width overhang drawn at each border.
                float topWidth = 0;
                float bottomWidth = 0;
                float leftWidth = 0;
                float rightWidth = 0;
                if (this.SideFrame.TopSide != null)
                {
                    topWidth = this.SideFrame.TopSide.Width;
                }
                if (this.SideFrame.BottomSide != null)
                {
                    bottomWidth = this.SideFrame.BottomSide.Width;
                }
                if (this.SideFrame.LeftSide != null)
                {
                    leftWidth = this.SideFrame.LeftSide.Width;
                }
                if (this.SideFrame.RightSide != null)
                {
                    rightWidth = this.SideFrame.RightSide.Width;
                }
               return RectangleF.Inflate(base.Region, System.Math.Max(leftWidth, rightWidth), System.Math.Max(topWidth, bottomWidth));
            }
        }

        /// <summary>
        /// Defaults to false, so sides are not treated as background until it is set.
        /// </summary>
        private bool _FrameIsBackground = false;
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        [DisplayNameByCulture("Text_FrameIsBackground_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Text_FrameIsBackground_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public bool FrameIsBackground
        {
            get
            {
                return this._FrameIsBackground;
            }
            set
            {
                // Only a real change calls OnFrameIsBackgroundChanged, which copies the value into
                // the sides.
                if (this._FrameIsBackground != value)
                {
                    this._FrameIsBackground = value;
                    OnFrameIsBackgroundChanged(EventArgs.Empty);
                }
            }
        }
        protected override void OnContainerChanged(ObjectReplaceEventArgs<Fennerel.Visual.VisualContainer> e)
        {
            // The IsGrayChanged handler moves from the old container to the new one. Without the
            // removal, a previous container's grey state would keep changing this element's sides.
            base.OnContainerChanged(e);
            //做一下界面对象，因为可能会添加到界面里。
            if (e.OldObject != null)
            {
                e.OldObject.IsGrayChanged -= NewObject_IsGrayChanged;
            }
            if (e.NewObject != null)
            {
                e.NewObject.IsGrayChanged += NewObject_IsGrayChanged;
            }
        }
        private void NewObject_IsGrayChanged(object sender, EventArgs e)
        {
            // With AutoBackground on and a grey container, each present side is greyed only if
            // FrameIsBackground is true. In every other case each side's IsGray is cleared.
            if (this.AutoBackground && this.Container != null && this.Container.IsGray)
            {
                if (this.SideFrame.LeftSide != null)
                {
                    this.SideFrame.LeftSide.IsGray = FrameIsBackground;
                }
                if (this.SideFrame.RightSide != null)
                {
                    this.SideFrame.RightSide.IsGray = FrameIsBackground;
                }
                if (this.SideFrame.TopSide != null)
                {
                    this.SideFrame.TopSide.IsGray = FrameIsBackground;
                }
                if (this.SideFrame.BottomSide != null)
                {
                    this.SideFrame.BottomSide.IsGray = FrameIsBackground;
                }
            }
            else
            {
                if (this.SideFrame.LeftSide != null)
                {
                    this.SideFrame.LeftSide.IsGray = false;
                }
                if (this.SideFrame.RightSide != null)
                {
                    this.SideFrame.RightSide.IsGray = false;
                }
                if (this.SideFrame.TopSide != null)
                {
                    this.SideFrame.TopSide.IsGray = false;
                }
                if (this.SideFrame.BottomSide != null)
                {
                    this.SideFrame.BottomSide.IsGray = false;
                }
            }
        }
        [field: NonSerialized]
        public event EventHandler FrameIsBackgroundChanged;
        protected virtual void OnFrameIsBackgroundChanged(EventArgs e)
        {
            //添加的Element都是对象，这里值改变一次，引用这个值的边框里的值就也改变了。
            if (this.SideFrame.LeftSide != null)
            {
                this.SideFrame.LeftSide.IsBackground = FrameIsBackground;
            }
            if (this.SideFrame.RightSide != null)
            {
                this.SideFrame.RightSide.IsBackground = FrameIsBackground;
            }
            if (this.SideFrame.TopSide != null)
            {
                this.SideFrame.TopSide.IsBackground = FrameIsBackground;
            }
            if (this.SideFrame.BottomSide != null)
            {
                this.SideFrame.BottomSide.IsBackground = FrameIsBackground;
            }
            // Sides are updated before subscribers run and the refresh comes last, so handlers see
            // the sides already changed.
            if (this.FrameIsBackgroundChanged != null)
            {
                this.FrameIsBackgroundChanged(this, e);
            }
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }
        #endregion
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Text_DirectionVertical_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Text_DirectionVertical_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool DirectionVertical
        {
            get
            {
                return _DirectionVertical;
            }
            set
            {
                // Only a real change recalculates the layout and refreshes.
                if (_DirectionVertical != value)
                {
                    _DirectionVertical = value;
                    OnDirectionVerticalChanged(EventArgs.Empty);
                }
            }
        }
        protected virtual void OnDirectionVerticalChanged(EventArgs e)
        {
            // The contain rectangle is recalculated before the refresh region is taken. Unlike the
            // other change handlers here, this one raises its event after the refresh.
            ReCalculateContainRectangle();
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
            if (this.DirectionVerticalChanged != null)
            {
                this.DirectionVerticalChanged(this, e);
            }
        }
        /// <summary>
        /// Defaults to false, so text is laid out horizontally.
        /// </summary>
        private bool _DirectionVertical=false;
        public event EventHandler DirectionVerticalChanged;
    }
}
