namespace Fennerel.Visual.Elements
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Reflection;
    using System.Windows.Forms;

    using Fennerel.Comment;
    using Fennerel.Forms.Drawing;
    using Fennerel.VectorGraphics;
    using Fennerel.WorkLayers;
    using Fennerel.Forms.Views;

    /// <summary>
    /// 折线元素。与曲线元素相同，只是顶点之间画直线，FilletRadius 给出拐角的圆角。
    /// </summary>
    public class Polyline : Shape
    {
        #region 构造器

        /// <summary>
        /// 构造主题为图形元素的折线元素
        /// </summary>
        public Polyline(PointF location, bool b_create)
            : base(location, b_create)
        {
            // As Curve: the first click becomes the first vertex, and addingPoint follows the
            // mouse as the vertex not yet committed.
            Fennerel.VectorGraphics.Polyline polyline = new Fennerel.VectorGraphics.Polyline();
            // Graph is set first, because Points wraps its VertexDots.
            this.Graph = polyline;
            this._Points = new WorkLayers.WorkLayerCollection<Dot2D>(polyline.VertexDots);
            // Handlers are attached before the first Add, so adding the click point already
            // requests a redraw.
            this.Points.AddedChild += Points_AddedChild;
            this.Points.InsertedChild += Points_InsertedChild;
            this.Points.RemovedChild += Points_RemovedChild;
            this.Points.Add(new Dot2D(location));
            // The pending point starts on the first vertex, so the first pending segment has zero
            // length until the mouse moves.
            this.addingPoint = location;
            this.Transforms.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.ControlPoint, 2);
        }

        /// <summary>
        /// 构造主题无图形元素的折线元素
        /// </summary>
        public Polyline()
        {
            // No vertex is added here. Vertices come from Points afterwards.
            Fennerel.VectorGraphics.Polyline polyline = new Fennerel.VectorGraphics.Polyline();
            this.Graph = polyline;
            this._Points = new WorkLayers.WorkLayerCollection<Dot2D>(polyline.VertexDots);
            this.Points.AddedChild += Points_AddedChild;
            this.Points.InsertedChild += Points_InsertedChild;
            this.Points.RemovedChild += Points_RemovedChild;
        } // Polyline

        #endregion 构造器

        #region Points

        /// <summary>
        /// All three collection changes redraw the whole visual update region.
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
                // The vertices bound the line; while creating, the pending point is kept inside
                // the redraw area too.
                if (IsCreating)
                {
                    // The 2 by 2 square at addingPoint is joined to base.Region, so the pending
                    // segment is repainted as the mouse moves.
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
            Fennerel.VectorGraphics.Polyline polyline = this.Graph as Fennerel.VectorGraphics.Polyline;
            if (polyline != null)
            {
                PointF[] pfs;
                if (IsCreating)
                {
                    // While creating, the pending mouse point is drawn as an extra last point.
                    pfs = new PointF[polyline.VertexDots.Count + 1];
                    for (int i = 0; i < polyline.VertexDots.Count; i++)
                    {
                        pfs[i] = (PointF)polyline.VertexDots[i];
                    }
                    pfs[polyline.VertexDots.Count] = this.addingPoint;
                }
                else
                {
                    pfs = new PointF[polyline.VertexDots.Count];
                    for (int i = 0; i < polyline.VertexDots.Count; i++)
                    {
                        pfs[i] = (PointF)polyline.VertexDots[i];
                    }
                }

                // Fewer than two points draw nothing. A polyline left with one vertex is
                // invisible, and Contain never hits it.
                if (pfs.Length >= 2)
                {
                    Pen pen;
                    Brush brush;
                    // Print, preview and image output use the real pen and brush. The screen uses
                    // the virtual ones.
                    if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
                    {
                        pen = this.Stroke;
                        brush = this.Fill;
                    }
                    else
                    {
                        pen = this.VirtualStroke;
                        brush = this.VirtualFill;
                    }
                    // Two points have no corner to round; DrawGraphics draws rounded paths from
                    // three points on.
                    if (pfs.Length == 2)
                    {
                        // With two points, IsClosed, FillMode and FilletRadius have no effect.
                        ds.Graphics.DrawLines(pen, pfs);
                    }
                    else if (this.IsClosed)
                    {
                        // While creating, the closed outline and fill include the pending point.
                        ds.DrawRoundPolygon(pen, brush, pfs, this.FilletRadius, this.FillMode);
                    }
                    else
                    {
                        ds.DrawRoundPolyline(pen, pfs, this.FilletRadius);
                    }
                }
            }
            base.NormalDisplay(ds);
        } // NormalDisplay

        #endregion 显示

        #region OnMouseDoubleClick

        /// <inheritdoc/>
        protected internal override void OnMouseDoubleClick(Fennerel.Forms.Views.MouseEventArgs e)
        {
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
            // The base runs first, and then the graph is updated.
            base.OnControling(sra);
            Fennerel.VectorGraphics.Polyline polyline = this.Graph as Fennerel.VectorGraphics.Polyline;
            if (polyline != null)
            {
                // While creating, dragging moves only the pending point. Otherwise DotIndex counts
                // vertices from 1, so DotIndex 1 moves VertexDots[0]. It must lie between 1 and
                // VertexDots.Count, or the index is out of range.
                if (IsCreating)
                { this.addingPoint = (PointF)sra.Dot; }
                else
                { polyline.VertexDots[sra.DotIndex - 1] = sra.Dot; }
            }
        }//OnControling

        #endregion OnControling

        #region OnMouseDown

        /// <inheritdoc/>
        protected internal override void OnMouseDown(Fennerel.Forms.Views.MouseEventArgs e)
        {
            if (this.IsCreating)
            {
                // Each click commits the pending point as a vertex, and the new mouse position
                // becomes the next pending point.
                if (this.Graph is Fennerel.VectorGraphics.Polyline)
                {
                    // A new Dot2D is built from addingPoint, so later moves of addingPoint do not
                    // shift the committed vertex.
                    Points.Add(new Dot2D(addingPoint.X, addingPoint.Y));
                    this.addingPoint = e.GSPoint;
                    this.Transforms.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.ControlPoint, ControlDots.Count - 1);
                }
            }
            else
            {
                // Outside creation, the base handles the press.
                base.OnMouseDown(e);
            }
        }

        #endregion OnMouseDown

        #region OnMouseUp

        /// <inheritdoc/>
        protected internal override void OnMouseUp(Forms.Views.MouseEventArgs e)
        {
            // While creating, only a right-button release ends it, so left clicks keep adding
            // vertices.
            if ((e.Button == MouseButtons.Right && IsCreating) || !IsCreating)
            {
                // A left release while creating skips the base entirely, so creation stays open
                // for the next click.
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
            Fennerel.VectorGraphics.Polyline polyline = this.Graph as Fennerel.VectorGraphics.Polyline;
            // Hit testing ignores addingPoint and FilletRadius. It follows the straight segments
            // even where the drawing rounds the corners.
            if (polyline != null && polyline.VertexDots.Count >= 2)
            {
                PointF[] pfs = new PointF[polyline.VertexDots.Count];
                for (int i = 0; i < polyline.VertexDots.Count; i++)
                {
                    pfs[i] = (PointF)polyline.VertexDots[i];
                }
                GraphicsPath gp = new GraphicsPath();
                gp.AddLines(pfs);
                // As Curve: a closed line is hit by its filled interior, an open one only on its
                // outline, widened by the stroke pen.
                if (polyline.IsClosed)
                {
                    gp.CloseFigure();
                    // This uses the same FillMode as drawing, so an interior hit matches the drawn
                    // fill.
                    gp.FillMode = this.FillMode;
                    return gp.IsVisible(point);
                }
                // The Stroke pen sets the hit width on screen too, not VirtualStroke.
                return gp.IsOutlineVisible(point, this.Stroke);
            }
            return false;
        }

        #endregion Contain

        #region IsClosed

        /// <summary>
        /// 获取或设置折线是否闭合
        /// </summary>
        [Fennerel.Comment.CategoryByCultureAttribute("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCultureAttribute("Polyline_IsClosed_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCultureAttribute("Polyline_IsClosed_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        [Obfuscation(Exclude = true)]
        public bool IsClosed
        {
            get
            {
                Fennerel.VectorGraphics.Polyline polyline = this.Graph as Fennerel.VectorGraphics.Polyline;
                // This is false when Graph is not a Polyline.
                return polyline != null && polyline.IsClosed;
            }
            set
            {
                Fennerel.VectorGraphics.Polyline polyline = this.Graph as Fennerel.VectorGraphics.Polyline;
                if (null != polyline)
                {
                    // Unlike FillMode and FilletRadius, there is no equality check, so setting the
                    // same value still raises IsClosedChanged and a redraw. A Graph that is not a
                    // Polyline ignores the value and raises nothing.
                    polyline.IsClosed = value;
                    this.OnIsClosedChanged(EventArgs.Empty);
                }
            }
        } // IsClosed

        [field: NonSerialized]
        public event EventHandler IsClosedChanged;

        protected virtual void OnIsClosedChanged(EventArgs e)
        {
            if (null != IsClosedChanged)
            { IsClosedChanged(this, e); }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        #endregion IsClosed

        #region Points

        //鼠标正在移动
        PointF addingPoint;

        /// <summary>
        /// This is set by both constructors and never replaced; Points only exposes it.
        /// </summary>
        private WorkLayerCollection<Dot2D> _Points;
        /// <summary>
        /// 获取折线的顶点。
        /// </summary>
        [Fennerel.Comment.CategoryByCultureAttribute("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCultureAttribute("Polyline_Points_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCultureAttribute("Polyline_Points_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public WorkLayerCollection<Dot2D> Points
        {
            get { return _Points; }
        }

        #endregion Points

        [field: NonSerialized]
        public event EventHandler FillModeChanged;

        protected virtual void OnFillModeChanged(EventArgs e)
        {
            if (null != FillModeChanged)
            { FillModeChanged(this, e); }
            // Handlers run before the whole visual update region is redrawn.
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }
        /// <summary>
        /// 当折线为闭合时，设置图形的填充方法
        /// </summary>
        [Fennerel.Comment.CategoryByCultureAttribute("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCultureAttribute("Polyline_FillMode_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCultureAttribute("Polyline_FillMode_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(FillModeTypeConverter))]
        [Obfuscation(Exclude = true)]
        public FillMode FillMode
        {
            get
            {
                // Drawing and hit testing read this only when IsClosed is true.
                return this._FillMode;
            }
            set
            {
                if (this._FillMode != value)
                {
                    this._FillMode = value;
                    this.OnFillModeChanged(EventArgs.Empty);
                }
            }
        } // FillMode

        /// <summary>
        /// This defaults to FillMode.Alternate, the zero value of the enum.
        /// </summary>
        FillMode _FillMode;

        /// <summary>
        /// The FilletRadius property reuses the EquilateralTriangle resource keys, as PolygonShape
        /// does, so both show the same name and description.
        /// </summary>
        private double _FilletRadius = 0;

        /// <summary>
        /// 拐角的圆角半径。0 为尖角。
        /// </summary>
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("EquilateralTriangle_FilletRadius_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("EquilateralTriangle_FilletRadius_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [Fennerel.Measurement.LengthUnit("Millimeter"), TypeConverter(typeof(Fennerel.Measurement.DoubleLengthUnitConverter))]
        public double FilletRadius
        {
            get
            {
                return this._FilletRadius;
            }
            set
            {
                // The comparison is exact, so the same value raises nothing. The radius goes to
                // the rounded drawing calls unchecked and has no effect on two-point lines.
                if (this._FilletRadius != value)
                {
                    this._FilletRadius = value;
                    this.OnFilletRadiusChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerializedAttribute()]
        public event EventHandler FilletRadiusChanged;

        protected virtual void OnFilletRadiusChanged(EventArgs e)
        {
            if (null != FilletRadiusChanged)
            { FilletRadiusChanged(this, e); }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

    }//Polyline
}//Fennerel.Visual.Elements
