/*
 * A circle element that keeps its geometry in a VectorGraphics.Circle held in Graph and shows its
 * centre and radius in the property grid. Origin and Radii read and write that circle, and their
 * setters raise OriginChanged or RadiiChanged and then ask for a redraw. Rotation is switched off
 * at construction, and Zoom turns any two-axis scale into one uniform factor, so the element stays
 * round. The Angle, OriginSize and PrecisionOfDegree properties inherited from Shape are hidden
 * from the property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Fennerel.Comment;
using Fennerel.Forms;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Measurement;
using Fennerel.VectorGraphics;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 表示画面底板上存在的一个图形（名为“正圆”）。
    /// </summary>
    public class Circle : Shape
    {
        // Cnstruction method.
        public Circle(PointF location, Boolean b_create)
            : base(location, b_create)
        {
            // When creating by mouse, the circle starts tiny (centre one unit past the click,
            // radius 1) and size dot 3 is made the active operate item.
            if (b_create == true)
            {
                this.Graph = new VectorGraphics.Circle(new VectorGraphics.Dot2D(location.X + 1, location.Y + 1), 1);
                this.SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                // Otherwise the circle fills a DefauteSize.Width square whose corner is location:
                // with width 40 and location (0,0), the centre is (20,20) and the radius is 20.
                this.Graph = new VectorGraphics.Circle(new VectorGraphics.Dot2D(location.X + DefauteSize.Width * 0.5,
                    location.Y + DefauteSize.Width * 0.5),
                    DefauteSize.Width * 0.5);
            }

            this.Transforms.RotateViald = false;
        }
        public Circle()
        {
            // Same default-sized circle as above, with the square's corner at the origin.
            this.Graph = new VectorGraphics.Circle(new VectorGraphics.Dot2D(
               DefauteSize.Width * 0.5, DefauteSize.Width * 0.5),
               DefauteSize.Width * 0.5);

            this.Transforms.RotateViald = false;
        }

        // Property define.
        /// <summary>获取或设置角度。</summary>
        [Browsable(false)]
        public new Double Angle
        {
            get
            {
                return base.Angle;
            }

            set
            {
                base.Angle = value;
            }
        }

        /// <summary>圆心</summary>
        [CategoryByCulture("Category_Operation",
             ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Circle_Origin_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Circle_Origin_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [System.Reflection.Obfuscation(Exclude = true)]
        public LengthPoint Origin
        {
            // If Graph is not a VectorGraphics.Circle, the getter returns a default LengthPoint
            // and the setter ignores the value without raising OriginChanged.
            get
            {
                VectorGraphics.Circle circle = this.Graph as VectorGraphics.Circle;
                if (circle != null)
                {
                    return circle.Origin;
                }
                else return new LengthPoint();
            }
            set
            {
                VectorGraphics.Circle circle = this.Graph as VectorGraphics.Circle;
                if (circle != null)
                {
                    circle.Origin = new VectorGraphics.Dot2D(value);
                    OnOriginChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>获取尺寸。</summary>
        [Browsable(false)]
        [System.Reflection.Obfuscation(Exclude = true)]
        public new LengthSize OriginSize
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

        /// <summary>半径</summary>
        [CategoryByCulture("Category_Operation",
             ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Circle_Radii_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Circle_Radii_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [System.Reflection.Obfuscation(Exclude = true)]
        [LengthUnit("Millimeter"), TypeConverter(typeof(Measurement.DoubleLengthUnitConverter))]
        public Double Radii
        {
            get
            {
                // Returns -1.0 when Graph is not a VectorGraphics.Circle, which a real radius
                // cannot be; the setter then does nothing and raises no event.
                VectorGraphics.Circle circle = this.Graph as VectorGraphics.Circle;
                if (circle != null)
                {
                    return circle.Radii;
                }
                else return -1.0;
            }
            set
            {
                VectorGraphics.Circle circle = this.Graph as VectorGraphics.Circle;
                if (circle != null)
                {
                    circle.Radii = value;
                    OnRadiiChanged(EventArgs.Empty);
                }
            }
        }

        // Method ovverride.
        protected internal override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            if (this.IsInsideEditing && this.Capture(e.GSPoint))//如果已经是选中状态了，而且鼠标双击在可输入区域内，则双击后激活相关属性的输入框。
            {
                this.ShowInputBox(e.DrawGraphics);
            }
        }

        /// <summary>
        /// On deselection, editing mode is left and any open input box is closed before the base
        /// handler runs.
        /// </summary>
        protected override void OnIsSelectedChanged(EventArgs e)
        {
            if (this.IsSelected == false)
            {
                IsInsideEditing = false;
                this.CloseInputBox();
            }

            base.OnIsSelectedChanged(e);
        }

        protected override void NormalDisplay(DrawGraphics ds)
        {
            // The real brush is used for print, print preview and image drawing; any other target
            // uses the virtual brush. The bounding box is the centre minus the radius, with side
            // 2r. For example, centre (10,10) and r 5 give the box (5,5,10,10).
            if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
                ds.Graphics.FillEllipse(this.Fill, (float)(this.Origin.X - this.Radii), (float)(this.Origin.Y - this.Radii), (float)(2 * this.Radii), (float)(2 * this.Radii));
            else
                ds.Graphics.FillEllipse(this.VirtualFill, (float)(this.Origin.X - this.Radii), (float)(this.Origin.Y - this.Radii), (float)(2 * this.Radii), (float)(2 * this.Radii));

            // The outline is drawn after the fill so it stays visible on top, using the same brush
            // choice by target as the fill.
            if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
                ds.Graphics.DrawEllipse(this.Stroke, (float)(this.Origin.X - this.Radii), (float)(this.Origin.Y - this.Radii), (float)(2 * this.Radii), (float)(2 * this.Radii));
            else
                ds.Graphics.DrawEllipse(this.VirtualStroke, (float)(this.Origin.X - this.Radii), (float)(this.Origin.Y - this.Radii), (float)(2 * this.Radii), (float)(2 * this.Radii));

            // Called last so that whatever the base class draws lands over the circle.
            base.NormalDisplay(ds);
        }

        protected override void Zoom(VectorGraphics.Dot2D dot_q, double s0,
            VectorGraphics.Vector2D vector0, double s1, VectorGraphics.Vector2D vector1)
        {
            // The scale with the larger magnitude becomes the single factor for both axes, and the
            // per-axis vectors are dropped. For example, s0 = 1.5 and s1 = -2 give a zoom of -2.
            if (System.Math.Abs(s0) > System.Math.Abs(s1))
                base.Zoom(dot_q, s0, null, -1, null);
            else
                base.Zoom(dot_q, s1, null, -1, null);
        }

        // Event define.
        public event EventHandler RadiiChanged;

        public event EventHandler OriginChanged;

        // Event methods.
        /// <summary>当修改图形的原点时触发该方法。</summary>
        protected virtual void OnOriginChanged(EventArgs e)
        {
            // Handlers receive EventArgs.Empty, not the e passed in.
            if (this.OriginChanged != null) this.OriginChanged(this, EventArgs.Empty);

            // After the handlers run, the region from GetVisualUpdateRegion is refreshed so the
            // moved circle is redrawn.
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>当修改图形的半径时触发该方法。</summary>
        protected virtual void OnRadiiChanged(EventArgs e)
        {
            if (this.RadiiChanged != null) this.RadiiChanged(this, EventArgs.Empty);

            // Same refresh as for an origin change, since a new radius changes the drawn area.
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }


        [System.Reflection.Obfuscation(Exclude = true)]
        [Browsable(false)]
        public new Double PrecisionOfDegree
        {
            get
            {
                return base.PrecisionOfDegree;
            }
            set
            {
                base.PrecisionOfDegree = value;
            }
        }
    }
}
