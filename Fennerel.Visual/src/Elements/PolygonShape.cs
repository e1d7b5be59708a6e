using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Measurement;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 多边形图形（Rectangle、Diamond、三角形、InerraticPolygon）：以 Vertices 为顶点画多边形，FilletRadius 给出圆角。
    /// </summary>
    [Serializable]
    public abstract class PolygonShape : Shape
    {
        /// <summary>
        /// This leaves Graph unset. A subclass that uses it, as InerraticPolygon does, must assign
        /// Graph itself.
        /// </summary>
        protected PolygonShape()
        {
        }

        protected PolygonShape(PointF location, bool b_create)
            : base(location, b_create)
        {
        }

        /// <summary>
        /// newGraph makes the graph that fills a frame. As Text: a newly created shape starts at
        /// 2 by 2 with size dot 3 active, so the drag sets its size; otherwise it takes DefauteSize.
        /// </summary>
        protected PolygonShape(PointF location, bool b_create, Func<RectangleF, VectorGraphics.Graph> newGraph)
            : base(location, b_create)
        {
            if (b_create)
            {
                // The frame's top-left corner is the click point.
                Graph = newGraph(new RectangleF(location, new SizeF(2, 2)));
                SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                // Both the width and the height of DefauteSize are used.
                Graph = newGraph(new RectangleF(location, this.DefauteSize));
            }
            this.Transforms.ControlPointsViald = false;
        }

        protected PolygonShape(Func<RectangleF, VectorGraphics.Graph> newGraph)
        {
            // new Point() is the origin, converted to PointF.
            Graph = newGraph(new RectangleF(new Point(), this.DefauteSize));
            this.Transforms.ControlPointsViald = false;
        }

        /// <summary>
        /// The vertices of the graph in their order round the edge; null while the graph is not of
        /// the shape's kind.
        /// </summary>
        protected abstract PointF[] Vertices { get; }

        private double _FilletRadius = 0;

        /// <summary>
        /// 圆角半径。0 为直角。
        /// </summary>
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("EquilateralTriangle_FilletRadius_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("EquilateralTriangle_FilletRadius_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [LengthUnit("Millimeter"), TypeConverter(typeof(DoubleLengthUnitConverter))]
        public double FilletRadius
        {
            get
            {
                return this._FilletRadius;
            }
            set
            {
                // The comparison is exact, so assigning the same value raises nothing. No range is
                // checked, and the value goes to DrawRoundPolygon as given.
                if (this._FilletRadius != value)
                {
                    this._FilletRadius = value;
                    this.OnFilletRadiusChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler FilletRadiusChanged;

        protected virtual void OnFilletRadiusChanged(EventArgs e)
        {
            if (this.FilletRadiusChanged != null)
            {
                this.FilletRadiusChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        protected override void NormalDisplay(DrawGraphics ds)
        {
            // Vertices is read once per draw because subclasses build a new array on each get. A
            // null result skips the polygon, but base.NormalDisplay still runs.
            PointF[] points = this.Vertices;
            if (points != null)
            {
                // Print, preview and image output use the real Stroke and Fill. The screen uses
                // VirtualStroke and VirtualFill.
                if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
                {
                    ds.DrawRoundPolygon(this.Stroke, this.Fill, points, this.FilletRadius);
                }
                else
                {
                    ds.DrawRoundPolygon(this.VirtualStroke, this.VirtualFill, points, this.FilletRadius);
                }
            }
            base.NormalDisplay(ds);
        }

        protected internal override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // The base runs first. The input box opens only when inside editing is already on and
            // the double click hits the shape.
            if (this.IsInsideEditing && this.Capture(e.GSPoint))
            {
                this.ShowInputBox(e.DrawGraphics);
            }
        }

        protected override void OnIsSelectedChanged(EventArgs e)
        {
            // Deselecting ends inside editing and closes the input box before the base handler
            // runs.
            if (!this.IsSelected)
            {
                this.IsInsideEditing = false;
                this.CloseInputBox();
            }
            base.OnIsSelectedChanged(e);
        }
    }
}
