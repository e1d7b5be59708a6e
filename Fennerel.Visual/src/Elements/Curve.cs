/*
 * Curve is a drawing element whose shape is a cardinal spline through the vertex list of a
 * vector-graphics curve, which it holds as its Graph. Points is built over that vertex list, so
 * adding, inserting or removing a point requests a repaint. While IsCreating is set, addingPoint
 * is a pending point that follows the pointer. Each mouse press adds it as a new vertex, and the
 * drawing, hit-testing and bounds code all treat it as a trailing point of the curve. Once
 * creation ends, control drags move the stored vertices directly, and IsClosed and FillMode choose
 * between an open outline and a filled closed shape.
 */
namespace Fennerel.Visual.Elements
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using Fennerel.Comment;
    using Fennerel.Math;
    using Fennerel.Forms.Drawing;
    using Fennerel.VectorGraphics;
    using Fennerel.WorkLayers;
    using Fennerel.Forms.Views;

    /// <summary>
    /// 曲线元素。
    /// </summary>
    public class Curve : Shape
    {
        #region 构造器

        /// <summary>
        /// 构造主题为图形元素的曲线元素
        /// </summary>
        public Curve(PointF location, bool b_create)
            : base(location, b_create)
        {
            //对齐至中间
            Dot2D center = new Dot2D(location);
            center.X = ValueTransform.DecimalTrim(center.X + this.Precision * 0.5, this.Precision);
            center.Y = ValueTransform.DecimalTrim(center.Y + this.Precision * 0.5, this.Precision);


            // Points is built over this graph's VertexDots, and the three handlers are attached
            // before the first Add so that adding the starting vertex already requests a repaint.
            Fennerel.VectorGraphics.Curve curve = new Fennerel.VectorGraphics.Curve();
            this.Graph = curve;
            this._Points = new WorkLayers.WorkLayerCollection<Dot2D>(curve.VertexDots);
            this.Points.AddedChild += Points_AddedChild;
            this.Points.InsertedChild += Points_InsertedChild;
            this.Points.RemovedChild += Points_RemovedChild;
            this.Points.Add(new Dot2D(location));
            // The pending point starts on the first vertex, so the preview begins as a curve of
            // zero length until the pointer moves.
            this.addingPoint = location;
            // Control point 2 becomes the current operate item from the start of creation.
            // OnMouseDown moves this to the last control dot after each added vertex.
            this.Transforms.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.ControlPoint, 2);
        }

        /// <summary>
        /// 构造主题无图形元素的曲线元素
        /// </summary>
        public Curve()
        {
            Fennerel.VectorGraphics.Curve curve = new Fennerel.VectorGraphics.Curve();
            this.Graph = curve;
            // Unlike the creating constructor, no starting vertex is added and addingPoint stays
            // at its default, so the element starts with an empty point list.
            this._Points = new WorkLayers.WorkLayerCollection<Dot2D>(curve.VertexDots);
            this.Points.AddedChild += Points_AddedChild;
            this.Points.InsertedChild += Points_InsertedChild;
            this.Points.RemovedChild += Points_RemovedChild;
        } // Curve

        #endregion 构造器

        #region Points


        /// <summary>
        /// Each of the three collection handlers asks for a full refresh of the element's update
        /// region, so the area covered by the changed curve is redrawn.
        /// </summary>
        private void Points_RemovedChild(object sender, InsertObjectEventArgs<Dot2D> e)
        {
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private void Points_InsertedChild(object sender, InsertObjectEventArgs<Dot2D> e)
        {
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private void Points_AddedChild(object sender, AddObjectEventArgs<Dot2D> e)
        {
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        #endregion Points

        #region 属性

        /// <summary>
        /// 包容该元素的最小矩形区域
        /// </summary>
        public override RectangleF Region
        {
            get
            {
                // With fewer than two vertices no spline can be built, so only the base region is
                // used, plus the pending point while creating.
                Fennerel.VectorGraphics.Curve _curveGrpah = this.Graph as Fennerel.VectorGraphics.Curve;
                if (_curveGrpah != null && _curveGrpah.VertexDots != null && _curveGrpah.VertexDots.Count >= 2)
                {
                    if (_curveGrpah.IsClosed)
                    {
                        PointF[] pfs = new PointF[_curveGrpah.VertexDots.Count];
                        for (int i = 0; i < _curveGrpah.VertexDots.Count; i++)
                        {
                            pfs[i] = (PointF)_curveGrpah.VertexDots[i];
                        }

                        // The bounds come from a GraphicsPath and not from the raw vertices,
                        // because a cardinal spline can bulge past its vertices and the box must
                        // cover the drawn curve.
                        GraphicsPath gp = new GraphicsPath();
                        gp.AddClosedCurve(pfs);
                        gp.FillMode = this.FillMode;

                        // While creating, a 2×2 box at addingPoint is added so the preview segment
                        // gets repainted. Example: vertices (0,0) and (10,0) with addingPoint
                        // (20,5) give path bounds 0..10 × 0..0 and a box 20..22 × 5..7, so the
                        // union is 0..22 × 0..7 before being joined with base.Region.
                        return IsCreating ? RectangleF.Union(base.Region, RectangleF.Union(gp.GetBounds(), new RectangleF(addingPoint, new SizeF(2, 2)))) : RectangleF.Union(base.Region, gp.GetBounds());
                    }
                    else
                    {
                        PointF[] pfs = new PointF[_curveGrpah.VertexDots.Count];
                        for (int i = 0; i < _curveGrpah.VertexDots.Count; i++)
                        {
                            pfs[i] = (PointF)_curveGrpah.VertexDots[i];
                        }

                        GraphicsPath gp = new GraphicsPath();
                        // Open curves use AddCurve and not AddClosedCurve, so no closing segment
                        // is counted in the bounds.
                        gp.AddCurve(pfs);
                        gp.FillMode = this.FillMode;

                        return IsCreating ? RectangleF.Union(base.Region, RectangleF.Union(gp.GetBounds(), new RectangleF(addingPoint, new SizeF(2, 2)))) : RectangleF.Union(base.Region, gp.GetBounds());
                    }
                }
                // Reached when the graph is not a curve or has fewer than two vertices.
                if (IsCreating)
                {
                    return RectangleF.Union(base.Region, new RectangleF(addingPoint, new SizeF(2, 2)));
                }
                else
                {
                    return base.Region;
                }
            }
        }

        #endregion 属性

        #region 显示

        /// <summary>
        /// 正常显示
        /// </summary>
        protected override void NormalDisplay(DrawGraphics ds)
        {
            Fennerel.VectorGraphics.Curve _curveGrpah = this.Graph as Fennerel.VectorGraphics.Curve;
            if (_curveGrpah != null)
            {
                PointF[] pfs;
                if (IsCreating)
                {
                    // While creating, the pending point is added after the stored vertices, so the
                    // curve is previewed up to the pointer. Example: one stored vertex plus
                    // addingPoint gives two points, which is already enough to draw.
                    pfs = new PointF[_curveGrpah.VertexDots.Count + 1];
                    for (int i = 0; i < _curveGrpah.VertexDots.Count; i++)
                    {
                        pfs[i] = (PointF)_curveGrpah.VertexDots[i];
                    }
                    pfs[_curveGrpah.VertexDots.Count] = this.addingPoint;
                }
                else
                {
                    pfs = new PointF[_curveGrpah.VertexDots.Count];
                    for (int i = 0; i < _curveGrpah.VertexDots.Count; i++)
                    {
                        pfs[i] = (PointF)_curveGrpah.VertexDots[i];
                    }
                }

                // The spline calls are skipped for fewer than two points. A finished curve with a
                // single vertex therefore draws nothing of its own.
                if (pfs.Length >= 2)
                {
                    // Print preview, printer and image use the real Fill and Stroke; every other
                    // target uses the virtual brush and pen.
                    if (
                        ds.DrawTarget == Forms.Drawing.DrawTarget.PrintPreview
                        || ds.DrawTarget == Forms.Drawing.DrawTarget.Print
                        || ds.DrawTarget == Forms.Drawing.DrawTarget.Image
                        )
                    {
                        if (this.IsClosed)
                        {
                            // A closed curve is filled with the element's FillMode first and its
                            // outline is drawn after, so the stroke sits on top of the fill.
                            ds.Graphics.FillClosedCurve(this.Fill, pfs, FillMode);
                            ds.Graphics.DrawClosedCurve(this.Stroke, pfs);
                        }
                        else
                        {
                            ds.Graphics.DrawCurve(this.Stroke, pfs);
                        }
                    }
                    else
                    {
                        if (this.IsClosed)
                        {
                            ds.Graphics.FillClosedCurve(this.VirtualFill, pfs, FillMode);
                            ds.Graphics.DrawClosedCurve(this.VirtualStroke, pfs);
                        }
                        else
                        {
                            ds.Graphics.DrawCurve(this.VirtualStroke, pfs);
                        }
                    }
                }
            }
            // Called after the curve is drawn, so anything the base draws appears on top of it.
            base.NormalDisplay(ds);
        } // NormalDisplay

        #endregion 显示

        #region OnMouseDoubleClick

        /// <inheritdoc/>
        protected internal override void OnMouseDoubleClick(Fennerel.Forms.Views.MouseEventArgs e)
        {
            // The base handling runs first. The input box opens only while inside editing is on
            // and the double-click position is captured by this element.
            base.OnMouseDoubleClick(e);
            if (this.IsInsideEditing && this.Capture(e.GSPoint))
            {
                this.ShowInputBox(e.DrawGraphics);
            }
        }

        #endregion OnMouseDoubleClick

        #region OnIsSelectedChanged

        /// <summary>
        /// IsSelected变更
        /// </summary>
        protected override void OnIsSelectedChanged(EventArgs e)
        {
            // Losing selection ends inside editing and closes any open input box before the base
            // handler runs, so no editor stays open on an unselected element.
            if (!this.IsSelected)
            {
                this.IsInsideEditing = false;
                this.CloseInputBox();
            }
            base.OnIsSelectedChanged(e);
        }

        #endregion OnIsSelectedChanged

        #region OnControling

        /// <inheritdoc/>
        protected override void OnControling(ElementOperateArgs sra)
        {
            // While creating, a drag only moves the pending point. Afterwards it overwrites one
            // stored vertex, with control dot indices being one-based against VertexDots. Example:
            // DotIndex 3 writes VertexDots[2].
            base.OnControling(sra);
            Fennerel.VectorGraphics.Curve _curveGraph = this.Graph as Fennerel.VectorGraphics.Curve;
            if (_curveGraph != null)
            {
                if (IsCreating)
                { this.addingPoint = (PointF)sra.Dot; }
                else
                { _curveGraph.VertexDots[sra.DotIndex - 1] = sra.Dot; }
            }
        }//OnControling

        #endregion OnControling

        #region OnMouseDown

        /// <inheritdoc/>
        protected internal override void OnMouseDown(Fennerel.Forms.Views.MouseEventArgs e)
        {
            if (this.IsCreating)
            {
                if (this.Graph is Fennerel.VectorGraphics.Curve && IsCreating)
                {
                    // Adds the pending point as a vertex (raising AddedChild and a repaint), then
                    // starts a new pending point at the press position. Example: vertices [A] with
                    // pending P, pressed at Q, gives vertices [A, P] and pending Q.
                    Points.Add(new Dot2D(addingPoint.X, addingPoint.Y));
                    this.addingPoint = e.GSPoint;
                    // The current operate item moves to the last control dot, so later control
                    // drags keep going to the newest point.
                    this.Transforms.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.ControlPoint, ControlDots.Count - 1);
                }
            }
            else
            {
                // The base press handling is only reached once creation is over, so presses while
                // creating never start a base operation.
                base.OnMouseDown(e);
            }
        }

        #endregion OnMouseDown

        #region OnMouseUp

        /// <inheritdoc/>
        protected internal override void OnMouseUp(Forms.Views.MouseEventArgs e)
        {
            // While creating, only a right-button release reaches the base handling, so left
            // releases between clicks do not interrupt adding points. Once creation is over, every
            // release is passed on.
            if ((e.Button == MouseButtons.Right && IsCreating) || !IsCreating)
            {
                base.OnMouseUp(e);
            }
        }

        #endregion OnMouseUp

        #region Contain

        /// <summary>
        /// 指定的点在绘制图形中
        /// </summary>
        public override bool Contain(PointF point)
        {
            Fennerel.VectorGraphics.Curve _curveGraph = this.Graph as Fennerel.VectorGraphics.Curve;
            // Only stored vertices are tested, never the pending point, and with fewer than two
            // vertices nothing is hit.
            if (_curveGraph != null && _curveGraph.VertexDots != null && _curveGraph.VertexDots.Count >= 2)
            {
                if (_curveGraph.IsClosed)
                {
                    PointF[] pfs = new PointF[_curveGraph.VertexDots.Count];
                    for (int i = 0; i < _curveGraph.VertexDots.Count; i++)
                    {
                        pfs[i] = (PointF)_curveGraph.VertexDots[i];
                    }
                    GraphicsPath gp = new GraphicsPath();

                    gp.AddClosedCurve(pfs);
                    gp.FillMode = this.FillMode;

                    // A closed curve is hit anywhere inside its filled area, using the same
                    // FillMode as drawing, so with Alternate a point in an inner loop can test as
                    // outside.
                    return gp.IsVisible(point);
                }
                else
                {
                    PointF[] pfs = new PointF[_curveGraph.VertexDots.Count];
                    for (int i = 0; i < _curveGraph.VertexDots.Count; i++)
                    {
                        pfs[i] = (PointF)_curveGraph.VertexDots[i];
                    }

                    GraphicsPath gp = new GraphicsPath();

                    gp.AddCurve(pfs);
                    gp.FillMode = this.FillMode;

                    // An open curve is hit only on its outline, widened by the Stroke pen, so a
                    // wider pen gives a larger hit band.
                    return gp.IsOutlineVisible(point, this.Stroke);
                }
            }
            return false;
        }

        #endregion Contain

        #region IsClosed

        /// <summary>
        /// 获取或设置曲线是否闭合
        /// </summary>
        [Fennerel.Comment.CategoryByCultureAttribute("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCultureAttribute("Curve_IsClosed_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCultureAttribute("Curve_IsClosed_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        [Obfuscation(Exclude = true)]
        public bool IsClosed
        {
            get
            {
                Fennerel.VectorGraphics.Curve _curveGraph = this.Graph as Fennerel.VectorGraphics.Curve;
                // Reads as false whenever the graph is not a curve.
                return _curveGraph != null && _curveGraph.IsClosed;
            }
            set
            {
                Fennerel.VectorGraphics.Curve _curveGraph = this.Graph as Fennerel.VectorGraphics.Curve;
                if (null != _curveGraph)
                {
                    // The flag is stored on the graph itself, which is what Region and Contain
                    // read. If the graph is not a curve, the set is silently ignored.
                    _curveGraph.IsClosed = value;
                    this.OnIsClosedChanged(EventArgs.Empty);
                }
            }
        } // IsClosed

        public event EventHandler IsClosedChanged;

        protected virtual void OnIsClosedChanged(EventArgs e)
        {
            if (null != IsClosedChanged)
            { IsClosedChanged(this, e); }
            // Subscribers are notified before the repaint request is raised.
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        #endregion IsClosed

        #region Points

        //鼠标正在移动
        PointF addingPoint;

        /// <summary>
        /// Holds the collection built in either constructor. Points has no setter, so the same
        /// collection lasts for the element's lifetime.
        /// </summary>
        private WorkLayerCollection<Dot2D> _Points;
        /// <summary>
        /// 获取曲线的控制点，包括顶点和内部控制点。
        /// 键值为控制点的索引。
        /// </summary>
        [Fennerel.Comment.CategoryByCultureAttribute("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCultureAttribute("Curve_Points_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCultureAttribute("Curve_Points_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public WorkLayerCollection<Dot2D> Points
        {
            get { return _Points; }
        }

        #endregion Points

        public event EventHandler FillModeChanged;

        protected virtual void OnFillModeChanged(EventArgs e)
        {
            if (null != FillModeChanged)
            { FillModeChanged(this, e); }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }
        /// <summary>
        /// 当曲线为闭合时，设置图形的填充方法
        /// </summary>
        [Fennerel.Comment.CategoryByCultureAttribute("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCultureAttribute("Curve_FillMode_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCultureAttribute("Curve_FillMode_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(FillModeTypeConverter))]
        [Obfuscation(Exclude = true)]
        public FillMode FillMode
        {
            get
            {
                // The backing field starts at FillMode.Alternate, the enum's zero value, until a
                // value is set.
                return this._FillMode;
            }
            set
            {
                // The change event and repaint are raised only when the value actually differs.
                if (this._FillMode != value)
                {
                    this._FillMode = value;
                    this.OnFillModeChanged(EventArgs.Empty);
                }
            }
        } // FillMode

        FillMode _FillMode;

        /// <summary>
        /// The field target keeps the event's delegate field out of serialization, so handlers
        /// attached to this element are not serialized with it.
        /// </summary>
        [field: NonSerializedAttribute()]
        public event EventHandler FilletRadiusChanged;

        protected virtual void OnFilletRadiusChanged(EventArgs e)
        {
            if (null != FilletRadiusChanged)
            { FilletRadiusChanged(this, e); }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

    }//Curve
}//Fennerel.Visual.Elements
