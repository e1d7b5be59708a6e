using System;
using System.ComponentModel;
using System.Drawing;

using Fennerel.Comment;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Measurement;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 表示画面底板上存在的一个图形（名为“椭圆”）。
    /// </summary>
    [Serializable]
    public class Ellipse : Shape
    {
        // Cnstruction method.
        public Ellipse(PointF location, Boolean b_create)
            : base(location, b_create)
        {
            // As Circle: with b_create the ellipse starts at radii 1 one unit right of and below
            // the click point, and the size dot (item 3) drags it out. Otherwise it fills a
            // DefauteSize box whose top-left corner is the location.
            if (b_create == true)
            {
                this.Graph = new VectorGraphics.Ellipse(new VectorGraphics.Dot2D(location.X + 1, location.Y + 1), 1, 1);
                this.SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                // The centre is half a DefauteSize box from the location. With a size of 20 × 10,
                // the centre is (x + 10, y + 5) and the radii are 10 and 5.
                this.Graph = new VectorGraphics.Ellipse(new VectorGraphics.Dot2D(location.X + DefauteSize.Width * 0.5,
                    location.Y + DefauteSize.Height * 0.5),
                    DefauteSize.Width * 0.5, DefauteSize.Height * 0.5);
            }
        }
        public Ellipse()
        {
            // This is the same default box, but with its top-left corner at (0, 0).
            this.Graph = new VectorGraphics.Ellipse(new VectorGraphics.Dot2D(
               DefauteSize.Width * 0.5, DefauteSize.Height * 0.5),
               DefauteSize.Width * 0.5, DefauteSize.Height * 0.5);
        }

        // Property define.
        /// <summary>圆心</summary>
        [CategoryByCulture("Category_Operation",
             ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Ellipse_Origin_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Ellipse_Origin_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [System.Reflection.Obfuscation(Exclude = true)]
        public LengthPoint Origin
        {
            get
            {
                // When Graph is not a VectorGraphics.Ellipse, the getters return a default
                // LengthPoint or -1.0. The setters then change nothing and raise no event.
                VectorGraphics.Ellipse ellipse = this.Graph as VectorGraphics.Ellipse;
                if (ellipse != null)
                {
                    return ellipse.Origin;
                }
                else return new LengthPoint();
            }
            set
            {
                VectorGraphics.Ellipse ellipse = this.Graph as VectorGraphics.Ellipse;
                if (ellipse != null)
                {
                    ellipse.Origin = new VectorGraphics.Dot2D(value);
                    // The event is raised only after the graph holds the new value, so handlers
                    // and the repaint see it.
                    OnOriginChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>长半轴</summary>
        [CategoryByCulture("Category_Operation",
             ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [System.Reflection.Obfuscation(Exclude = true)]
        [LengthUnit("Millimeter"), TypeConverter(typeof(Measurement.DoubleLengthUnitConverter))]
        public Double LongAxesRadii
        {
            get
            {
                VectorGraphics.Ellipse ellipse = this.Graph as VectorGraphics.Ellipse;
                if (ellipse != null)
                {
                    return ellipse.LongAxesRadii;
                }
                else return -1.0;
            }
            set
            {
                VectorGraphics.Ellipse ellipse = this.Graph as VectorGraphics.Ellipse;
                if (ellipse != null)
                {
                    ellipse.LongAxesRadii = value;
                    OnLongAxesRadiiChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>短半轴</summary>
        [CategoryByCulture("Category_Operation",
             ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Ellipse_ShortAxesRadii_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Ellipse_ShortAxesRadii_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [System.Reflection.Obfuscation(Exclude = true)]
        [LengthUnit("Millimeter"), TypeConverter(typeof(Measurement.DoubleLengthUnitConverter))]
        public Double ShortAxesRadii
        {
            get
            {
                VectorGraphics.Ellipse ellipse = this.Graph as VectorGraphics.Ellipse;
                if (ellipse != null)
                {
                    return ellipse.ShortAxesRadii;
                }
                else return -1.0;
            }
            set
            {
                VectorGraphics.Ellipse ellipse = this.Graph as VectorGraphics.Ellipse;
                if (ellipse != null)
                {
                    ellipse.ShortAxesRadii = value;
                    OnShortAxesRadiiChanged(EventArgs.Empty);
                }
            }
        }

        // Method ovverride.
        protected internal override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            // The base handles the double click first. The input box opens only while inside
            // editing and when the point hits the shape.
            if (this.IsInsideEditing && this.Capture(e.GSPoint))
            {
                this.ShowInputBox(e.DrawGraphics);
            }
        }

        protected override void OnIsSelectedChanged(EventArgs e)
        {
            // Losing the selection ends inside editing and closes the input box before the base
            // raises its notification. Handlers therefore already see editing as ended.
            if (this.IsSelected == false)
            {
                IsInsideEditing = false;
                this.CloseInputBox();
            }

            base.OnIsSelectedChanged(e);
        }

        protected override void NormalDisplay(DrawGraphics ds)
        {
            VectorGraphics.Ellipse ellipse = this.Graph as VectorGraphics.Ellipse;
            if (ellipse != null)
            {
                // The ellipse is drawn about its centre, turned by the angle of its long axis, so
                // the box is (-long, -short, 2 long, 2 short).
                DrawGraphicsState gs = ds.Save();
                ds.MoveGraphicsOrigin(ellipse.Origin);
                // Angle is in radians and RotateGraphics takes degrees, so π/2 becomes 90.
                ds.RotateGraphics((float)(ellipse.Angle / System.Math.PI * 180));
                RectangleF box = new RectangleF((float)-ellipse.LongAxesRadii, (float)-ellipse.ShortAxesRadii,
                    (float)(2 * ellipse.LongAxesRadii), (float)(2 * ellipse.ShortAxesRadii));
                // Print, print preview and image output use the real Fill and Stroke. Screen
                // drawing uses the virtual pens and brushes.
                if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
                {
                    ds.Graphics.FillEllipse(this.Fill, box);
                    ds.Graphics.DrawEllipse(this.Stroke, box);
                }
                else
                {
                    ds.Graphics.FillEllipse(this.VirtualFill, box);
                    ds.Graphics.DrawEllipse(this.VirtualStroke, box);
                }
                // The saved state is restored before base.NormalDisplay, so the base draws without
                // the move and rotation.
                ds.Load(gs);
            }

            base.NormalDisplay(ds);
        }

        // Event define.
        [field: NonSerialized]
        public event EventHandler OriginChanged;

        /// <summary>
        /// The backing fields are not serialized, so subscribers are not saved with the shape.
        /// After deserialization these events have no handlers.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler LongAxesRadiiChanged;

        [field: NonSerialized]
        public event EventHandler ShortAxesRadiiChanged;

        // Event methods.
        /// <summary>当修改图形的原点时触发该方法。</summary>
        protected virtual void OnOriginChanged(EventArgs e)
        {
            // Handlers receive EventArgs.Empty whatever e holds. The region refresh runs after
            // them.
            if (this.OriginChanged != null) this.OriginChanged(this, EventArgs.Empty);

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>当修改图形的长半轴时触发该方法。</summary>
        protected virtual void OnLongAxesRadiiChanged(EventArgs e)
        {
            if (this.LongAxesRadiiChanged != null) this.LongAxesRadiiChanged(this, EventArgs.Empty);

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>当修改图形的短半轴时触发该方法。</summary>
        protected virtual void OnShortAxesRadiiChanged(EventArgs e)
        {
            if (this.ShortAxesRadiiChanged != null) this.ShortAxesRadiiChanged(this, EventArgs.Empty);

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }
    }
}
