/*
 * Wraps a Fennerel.VectorGraphics.Section graph as a selectable line element. StartPoint and
 * EndPoint read and write the graph's StartDot and EndDot. Outside creation, Location and Size are
 * the bounding box of the two points, and setting them moves or stretches the points. During
 * creation they use the base Shape storage instead. Dragging control point 1 or 2 through
 * OnControling writes the graph directly, and display draws the line with the real or the virtual
 * stroke depending on the draw target.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using Fennerel.Math.Design;
using Fennerel.Measurement;
using Fennerel.VectorGraphics;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Math;
namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// Line element drawn between two points held in a Fennerel.VectorGraphics.Section graph.
    /// Location and Size are derived from the two points, except while the element is still being
    /// created.
    /// </summary>
    [Serializable]
    public class Section : Shape
    {
        /// <summary>
        /// Set by the first mouse move while IsCreating. OnMouseUp holds back releases during
        /// creation until it is true.
        /// </summary>
        private bool creatingEndPointMoved = false;
        /// <summary>初始的位置</summary>
        /// <param name="location">坐标点</param>
        /// <param name="b_create">是否是正在创建的</param>
        public Section(PointF location, bool b_create)
            : base(location, b_create)
        {
            // Each coordinate gets half of Precision added and is then passed with Precision to
            // ValueTransform.DecimalTrim. Start and end receive the same snapped point, so a new
            // segment starts with zero length.
            Dot2D tmp_Location = new Dot2D(location);
            tmp_Location.X = ValueTransform.DecimalTrim(tmp_Location.X + this.Precision * 0.5f, this.Precision);
            tmp_Location.Y = ValueTransform.DecimalTrim(tmp_Location.Y + this.Precision * 0.5f, this.Precision);
            if (b_create)
            {
                Graph = new Fennerel.VectorGraphics.Section(tmp_Location, tmp_Location);
                // Control point 2 is the one OnControling maps to EndDot, so the drag that follows
                // creation moves the end point while the start stays at the click.
                this.Transforms.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.ControlPoint, 2);
            }
            else
            {
                Graph = new Fennerel.VectorGraphics.Section(tmp_Location, tmp_Location);
                this.Transforms.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.ControlPoint, 2);
            }
        }
        #region 基本方法
        /// <summary>鼠标点击</summary>
        /// <param name="e">参数</param>
        protected internal override void OnMouseUp(MouseEventArgs e)
        {
            // During creation a release reaches the base handling only after a mouse move has been
            // seen. A press and release without movement is not passed on.
            if (!IsCreating)
            {
                base.OnMouseUp(e);
            }
            else
            {
                if (this.creatingEndPointMoved)
                {
                    base.OnMouseUp(e);
                }
            }
        }
        /// <summary>鼠标移动事件</summary>
        /// <param name="e">参数</param>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            // Base handling runs first; the flag is then set so the next mouse-up during creation
            // is passed through to base.
            base.OnMouseMove(e);
            if (this.IsCreating)
            {
                this.creatingEndPointMoved = true;
            }
        }
        /// <summary>
        /// Places both dots at (1, 1), snapped the same way as the public constructor, and sets no
        /// current operate item.
        /// </summary>
        protected Section() 
        {
            Dot2D tmp_Location = new Dot2D(1, 1);
            tmp_Location.X = ValueTransform.DecimalTrim(tmp_Location.X + this.Precision * 0.5f, this.Precision);
            tmp_Location.Y = ValueTransform.DecimalTrim(tmp_Location.Y + this.Precision * 0.5f, this.Precision);
            Graph = new Fennerel.VectorGraphics.Section(tmp_Location, tmp_Location);
        }
        #endregion
        #region 属性
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public override LengthPoint Location
        {
            get
            {
                // While creating, base storage is used; otherwise the result is the top-left of
                // the box around both points, e.g. start (30, 10) and end (5, 40) give (5, 10).
                if (IsCreating)
                {
                    return base.Location;
                }
                return new LengthPoint(System.Math.Min(StartPoint.X, EndPoint.X), System.Math.Min(StartPoint.Y, EndPoint.Y));
            }
            set
            {
                if (IsCreating)
                {
                    base.Location = value;
                }
                else
                {
                    // The offset is taken once, before either point moves, because Location is
                    // recomputed from the points. E.g. Location (5, 10) set to (7, 10) gives
                    // offset (2, 0), start (32, 10) and end (7, 40). Each point setter raises its
                    // own change event.
                    LengthSize deSize = new LengthSize(value.X - this.Location.X, value.Y - this.Location.Y);
                    this.StartPoint = new LengthPoint(this.StartPoint.X + deSize.Width, this.StartPoint.Y + deSize.Height);
                    this.EndPoint = new LengthPoint(this.EndPoint.X + deSize.Width, this.EndPoint.Y + deSize.Height);
                }
            }
        }
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public LengthSize OriginSize
        {
            get
            {
                return base.OriginSize;
            }
            set
            {
                base.OriginSize = value;
            }
        }
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public override LengthSize Size
        {
            get
            {
                if (IsCreating)
                {
                    return base.Size;
                }
                // Absolute differences make the order of the points irrelevant: start (30, 10) and
                // end (5, 40) give (25, 30).
                return new LengthSize(System.Math.Abs(StartPoint.X - EndPoint.X), System.Math.Abs(StartPoint.Y - EndPoint.Y));
            }
            set
            {
                if (IsCreating)
                {
                    base.Size = value;
                }
                else
                {
                    // The point with the larger X moves to Location.X plus the width; separately,
                    // the point with the larger Y moves to Location.Y plus the height. E.g. start
                    // (30, 10), end (5, 40), size (40, 20): start becomes (45, 10), then end
                    // becomes (5, 30). When X or Y values are equal, EndPoint is the one moved.
                    if (StartPoint.X > EndPoint.X)
                    {
                        this.StartPoint = new LengthPoint(this.Location.X + value.Width, StartPoint.Y);
                    }
                    else
                    {
                        this.EndPoint = new LengthPoint(this.Location.X + value.Width, EndPoint.Y);
                    }
                    if (StartPoint.Y > EndPoint.Y)
                    {
                        this.StartPoint = new LengthPoint(StartPoint.X, this.Location.Y + value.Height);
                    }
                    else
                    {
                        this.EndPoint = new LengthPoint(EndPoint.X, this.Location.Y + value.Height);
                    }
                }
            }
        }
        #endregion
        #region 显示
        /// <summary>选中时的展示</summary>
        /// <param name="ds">参数</param>
        protected override void SeletectedDisplay(DrawGraphics ds)
        {
            // The line is drawn before the transform handles, so the handles appear on top of it.
            this.NormalDisplay(ds);
            if (this.Transforms != null)
            {
                this.Transforms.Display(ds);
            }
        }
        /// <summary>普通显示</summary>
        /// <param name="ds">参数</param>
        protected override void NormalDisplay(DrawGraphics ds)
        {
            Fennerel.VectorGraphics.Section tmp_Section = this.Graph as Fennerel.VectorGraphics.Section;
            if (tmp_Section != null)
            {
                // Image, print and print preview use the real Stroke; any other target uses
                // VirtualStroke. The base display runs after the line in both cases.
                if (ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview)
                {
                    ds.Graphics.DrawLine(this.Stroke, tmp_Section.Origin, tmp_Section.EndDot);
                }
                else
                {
                    ds.Graphics.DrawLine(this.VirtualStroke, tmp_Section.Origin, tmp_Section.EndDot);
                }
            }
            base.NormalDisplay(ds);
        }
        #endregion
        #region 编辑
        /// <summary>鼠标双击事件虚方法</summary>
        /// <param name="e">参数</param>
        protected internal override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // The input box opens only when the element is already in inside-editing mode and
            // Capture hits the double-click point.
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
                CloseInputBox();
            }
            base.OnIsSelectedChanged(e);
        }
        #endregion
        #region 变换
        /// <summary>OnControling方法</summary>
        /// <param name="sra">参数</param>
        protected override void OnControling(ElementOperateArgs sra)
        {
            // Base handling runs first, then the dragged point is copied into the graph. DotIndex
            // 1 sets StartDot and 2 sets EndDot; any other index leaves the graph unchanged.
            // Writing the graph directly raises neither StartPointChanged nor EndPointChanged.
            base.OnControling(sra);
            Fennerel.VectorGraphics.Section tmp_Section = this.Graph as Fennerel.VectorGraphics.Section;
            if (tmp_Section != null)
            {
                if (sra.DotIndex == 1)
                {
                    tmp_Section.StartDot = sra.Dot;
                }
                else
                {
                    if (sra.DotIndex == 2)
                    {
                        tmp_Section.EndDot = sra.Dot;
                    }
                }
            }
        }
        #endregion
        #region 方法
        /// <summary>矩形框是否包含指定坐标点</summary>
        /// <param name="point">指定的坐标点</param>
        /// <returns>矩形框是否包含指定坐标点</returns>
        public override bool Contain(PointF point)
        {
            Fennerel.VectorGraphics.Section tmp_graph = this.Graph as Fennerel.VectorGraphics.Section;
            if (tmp_graph != null)
            {
                // The point counts as on the line when the Length that Measure2D.DotToSection
                // returns is at most LineWidth. A Graph that is not a VectorGraphics.Section never
                // hits.
                SectionIntersectInfo si = Measure2D.DotToSection(new Dot2D(point), tmp_graph);
                if (si.Length <= this.LineWidth)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>矩形框是否与指定虚矩形框相交</summary>
        /// <param name="rect">指定的虚矩形框</param>
        /// <returns>矩形框是否与指定虚矩形框相交</returns>
        public override bool Intersect(RectangleF rect)
        {
            LengthPoint st = this.StartPoint;
            LengthPoint et = this.EndPoint;
            double left, top, right, bottom;
            left = System.Math.Min(st.X, et.X);
            top = System.Math.Min(st.Y, et.Y);
            right = System.Math.Max(st.X, et.X);
            // A vertical or horizontal line has a box thinner than LineWidth, so that box is
            // widened by half LineWidth on each side to still meet the selection rectangle. E.g.
            // start (10, 5), end (10, 20), LineWidth 2 give left 9 and right 11, so the box is (9,
            // 5, 2, 15).
            if (right - left < this.LineWidth)
            {
                left -= LineWidth * 0.5f;
                right += LineWidth * 0.5f;
            }
            bottom = System.Math.Max(st.Y, et.Y);
            if (bottom - top < this.LineWidth)
            {
                top -= LineWidth * 0.5f;
                bottom += LineWidth * 0.5f;
            }
            return rect.IntersectsWith(new RectangleF((float)left, (float)top, (float)(right - left), (float)(bottom - top)));
        }
        #endregion
        #region 值
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new Color FillColor
        {
            get
            {
                return base.FillColor;
            }
            set
            {
            }
        }
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new double Angle
        {
            // Hidden from the property grid. As with FillColor, the setter discards the value, so
            // the base angle stays as it is.
            get
            {
                return base.Angle;
            }
            set
            {
            }
        }
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Section_StartPoint_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Section_StartPoint_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public LengthPoint StartPoint
        {
            get
            {
                // Without a VectorGraphics.Section graph, the getter returns a default LengthPoint
                // and the setter does nothing and raises no event.
                Fennerel.VectorGraphics.Section tmp_Section = this.Graph as Fennerel.VectorGraphics.Section;
                if (tmp_Section != null)
                {
                    return tmp_Section.StartDot;
                }
                return new LengthPoint();
            }
            set
            {
                Fennerel.VectorGraphics.Section tmp_Section = this.Graph as Fennerel.VectorGraphics.Section;
                if (tmp_Section != null)
                {
                    // The new dot is stored before the event is raised, so handlers read the
                    // updated StartPoint.
                    tmp_Section.StartDot = new Dot2D(value);
                    this.OnStartPointChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler StartPointChanged;
        protected virtual void OnStartPointChanged(EventArgs e)
        {
            // Subscribers are notified first, then a refresh of the element's visual update region
            // is requested.
            if (this.StartPointChanged != null)
            {
                this.StartPointChanged(this, e);
            }
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }
        public event EventHandler EndPointChanged;
        protected virtual void OnEndPointChanged(EventArgs e)
        {
            if (this.EndPointChanged != null)
            {
                this.EndPointChanged(this, e);
            }
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Section_EndPoint_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Section_EndPoint_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public LengthPoint EndPoint
        {
            get
            {
                // Mirrors StartPoint for the graph's EndDot, and raises EndPointChanged only after
                // storing the new dot.
                Fennerel.VectorGraphics.Section tmp_Section = this.Graph as Fennerel.VectorGraphics.Section;
                if (tmp_Section != null)
                {
                    return tmp_Section.EndDot;
                }
                return new LengthPoint();
            }
            set
            {
                Fennerel.VectorGraphics.Section tmp_Section = this.Graph as Fennerel.VectorGraphics.Section;
                if (tmp_Section != null)
                {
                    tmp_Section.EndDot = new Dot2D(value);
                    OnEndPointChanged(EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}
