using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 正多边形图形，其 Graph 为 InerraticPolygon（SideCount 个顶点等分其椭圆）；FilletRadius 给出圆角。
    /// </summary>
    [Serializable]
    public class InerraticPolygon : PolygonShape
    {
        public InerraticPolygon(PointF location, bool b_create)
            : base(location, b_create)
        {
            // As Circle: with b_create the polygon starts at radius 1 about the dot one unit right
            // of and below the click point, and the size dot (item 3) drags it out. Otherwise it
            // fits a DefauteSize.Width square whose top-left corner is the location.
            if (b_create)
            {
                this.Graph = new VectorGraphics.InerraticPolygon(new VectorGraphics.Dot2D(location.X + 1, location.Y + 1), 1, 1, 5);
                this.SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                // The centre and both radii come from half the width. A width of 40 puts the
                // centre at location + (20, 20) with radius 20. DefauteSize.Height is never read.
                this.Graph = new VectorGraphics.InerraticPolygon(new VectorGraphics.Dot2D(location.X + DefauteSize.Width * 0.5,
                    location.Y + DefauteSize.Width * 0.5),
                    DefauteSize.Width * 0.5, DefauteSize.Width * 0.5, 5);
            }
        }

        public InerraticPolygon()
        {
            // This is the same shape as a non-created one, with its top-left corner at the origin.
            this.Graph = new VectorGraphics.InerraticPolygon(new VectorGraphics.Dot2D(
               DefauteSize.Width * 0.5, DefauteSize.Width * 0.5),
               DefauteSize.Width * 0.5, DefauteSize.Width * 0.5, 5);
        }

        /// <summary>边数</summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("InerraticPolygon_SideCount_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("InerraticPolygon_SideCount_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public int SideCount
        {
            get
            {
                VectorGraphics.InerraticPolygon polygon = this.Graph as VectorGraphics.InerraticPolygon;
                if (polygon != null)
                {
                    return polygon.SideCount;
                }
                // This returns 0 while Graph is not an InerraticPolygon, and the setter then
                // ignores the value.
                return 0;
            }
            set
            {
                VectorGraphics.InerraticPolygon polygon = this.Graph as VectorGraphics.InerraticPolygon;
                // The value goes to the graph unchecked. Only a real change raises
                // SideCountChanged and a redraw.
                if (polygon != null && polygon.SideCount != value)
                {
                    polygon.SideCount = value;
                    this.OnSideCountChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The class is [Serializable], and the attribute on the backing field keeps subscribers
        /// out of the serialized state.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler SideCountChanged;

        protected virtual void OnSideCountChanged(EventArgs e)
        {
            if (this.SideCountChanged != null)
            {
                this.SideCountChanged(this, e);
            }
            // Handlers run before the redraw is requested.
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// New polygons start regular, so zooming keeps the sides equal until this is turned off.
        /// </summary>
        private bool _IsRegularPolygon = true;

        /// <summary>
        /// 是否正多边形：为真时缩放两轴同倍，多边形保持等边。
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("InerraticPolygon_IsRegularPolygon_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("InerraticPolygon_IsRegularPolygon_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool IsRegularPolygon
        {
            get
            {
                return this._IsRegularPolygon;
            }
            set
            {
                if (this._IsRegularPolygon != value)
                {
                    this._IsRegularPolygon = value;
                    // No redraw follows, because the flag changes nothing that is drawn. It only
                    // steers later zooms.
                    this.OnIsRegularPolygonChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler IsRegularPolygonChanged;

        protected virtual void OnIsRegularPolygonChanged(EventArgs e)
        {
            if (this.IsRegularPolygonChanged != null)
            {
                this.IsRegularPolygonChanged(this, e);
            }
        }

        /// <summary>
        /// As Circle: a regular polygon zooms both axes by the factor of larger magnitude.
        /// </summary>
        protected override void Zoom(VectorGraphics.Dot2D dot_q, double s0,
            VectorGraphics.Vector2D vector0, double s1, VectorGraphics.Vector2D vector1)
        {
            // When false, both factors and both vectors pass through, so the axes scale apart and
            // the polygon can stretch.
            if (!this.IsRegularPolygon)
                base.Zoom(dot_q, s0, vector0, s1, vector1);
            else if (System.Math.Abs(s0) > System.Math.Abs(s1))
                base.Zoom(dot_q, s0, null, -1, null);
            else
                base.Zoom(dot_q, s1, null, -1, null);
        }

        protected override PointF[] Vertices
        {
            get
            {
                VectorGraphics.InerraticPolygon polygon = this.Graph as VectorGraphics.InerraticPolygon;
                if (polygon == null)
                {
                    return null;
                }
                // Vertices are copied in the graph's order, and each Dot2D is converted to a
                // PointF on assignment.
                System.Collections.ObjectModel.ReadOnlyCollection<VectorGraphics.Dot2D> dots = polygon.VertexDots;
                PointF[] points = new PointF[dots.Count];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = dots[i];
                }
                return points;
            }
        }
    }
}
