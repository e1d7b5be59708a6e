/*
 * Draws a ruler control that marks dial values along one edge with long labelled ticks, short
 * ticks, a filled band over the valid value range and optional indicator lines. Each paint asks
 * GraphicsTransform for a millimetre page unit and converts the control size and clip rectangle
 * into the width, height and clipRectangle fields. It then picks tick offsets for the current
 * Locality and hands them to DrawHorizontal or DrawVertical. A dial value v sits at (ZeroDial + v
 * * UnitDialWidth) * ScalingFactor along the ruler, and UnitSmallDial and UnitBigDial choose tick
 * steps from that scale. Indicator points from ShowDialPoints are either drawn straight onto the
 * screen and later erased (ReversibleLine true), or drawn during painting after their area is
 * invalidated.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Design;

namespace Fennerel.Forms
{
    /// <summary>
    /// 标尺控制类
    /// </summary>
    [ObfuscationAttribute(Exclude = true, ApplyToMembers = false)]
    [Designer(typeof(ScaleDesigner))]
    public class Scale : Control
    {
        /// <summary>
        /// Sets the default look: margins, band colour, a horizontal 500 by 30 size, and double
        /// buffering so the many tick lines are composed off screen before being shown.
        /// </summary>
        public Scale()
        {
            // The drawing code reads Top and Bottom as the blank strips beside the ticks. It reads
            // Left and Right as the ends where the backward and forward tick loops stop.
            this.BlankMargins = new Fennerel.Measurement.LengthMargins(5, 5, 1, 1);
            // ForeColor is the fill of the valid-range band only; tick and label colours come from
            // DialLineColor and DialFontColor.
            this.ForeColor = Color.AliceBlue;
            this.Height = constHeight;
            this.Width = constWidth;
            this.DoubleBuffered = true;
        }

        private string _Unit = "Millimeter";
        /// <summary>
        /// 获取或设置标尺使用的单位
        /// </summary>
        public string Unit
        {
            get { return _Unit; }
            set
            {
                if (_Unit != value)
                {
                    _Unit = value;
                    // Only the two names listed change UnitDialWidth: Millimeter gives 1 and Inch
                    // gives 25.4, so one inch of dial value spans 25.4 page units before scaling.
                    // Any other string is stored but keeps the previous UnitDialWidth.
                    switch (_Unit)
                    {
                        case "Millimeter":
                            this._UnitDialWidth = 1;
                            break;
                        case "Inch":
                            this._UnitDialWidth = 25.4f;
                            break;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Page-unit length of one dial unit before ScalingFactor is applied. Setting Unit
        /// overwrites it, and setting it directly afterwards gives a custom spacing while Unit
        /// keeps its old name.
        /// </summary>
        private float _UnitDialWidth = 1f;
        /// <summary>
        /// 获取或设置标尺单位长度在此单位下的量
        /// </summary>
        public float UnitDialWidth
        {
            get
            {
                return _UnitDialWidth;
            }
            set
            {
                if (_UnitDialWidth != value)
                {
                    _UnitDialWidth = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Multiplies every position on the ruler, ZeroDial included, so it acts as a zoom. It also
        /// drives the step choice in UnitSmallDial and UnitBigDial, where a larger factor gives
        /// finer steps.
        /// </summary>
        private float _ScalingFactor = 1f;
        /// <summary>
        /// 获取或设置比例缩放因子
        /// </summary>
        public float ScalingFactor
        {
            get
            {
                return _ScalingFactor;
            }
            set
            {
                if (_ScalingFactor != value)
                {
                    _ScalingFactor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Offset of dial value 0, added before ScalingFactor is applied. With ZeroDial 5 and
        /// ScalingFactor 2, the zero tick lands at 10.
        /// </summary>
        private float _ZeroDial;
        /// <summary>
        /// 获取或设置标尺零点的值
        /// </summary>
        public float ZeroDial
        {
            get { return _ZeroDial; }
            set
            {
                if (_ZeroDial != value)
                {
                    _ZeroDial = value;
                    this.Invalidate();
                }
            }
        }

        private Fennerel.Math.Span<float> _ValidDialRang;
        /// <summary>
        /// 获取标尺上能合法取得的标尺值区间
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Fennerel.Math.Span<float> ValidDialRang
        {
            get
            {
                // While no range has been assigned, the range is derived on every read and never
                // stored: from 0 up to the usable length divided by ScalingFactor, minus ZeroDial.
                // For example, width 100, Left and Right margins of 5, ScalingFactor 2 and
                // ZeroDial 10 give 0 to 35. Because width and height are only set while painting,
                // reads before the first paint work from a length of 0.
                if (_ValidDialRang.IsEmpty)
                {
                    switch (this.Locality)
                    {
                        case LocalityStyles.Top:
                            return new Fennerel.Math.Span<float>(0, (float)((width - this.BlankMargins.Right - this.BlankMargins.Left) / this.ScalingFactor - this.ZeroDial));
                        case LocalityStyles.Bottom:
                            return new Fennerel.Math.Span<float>(0, (float)((width - this.BlankMargins.Right - this.BlankMargins.Left) / this.ScalingFactor - this.ZeroDial));
                        case LocalityStyles.Left:
                            // Vertical rulers use height but subtract the same Right and Left
                            // margins, matching the stops of the vertical tick loops.
                            return new Fennerel.Math.Span<float>(0, (float)((height - this.BlankMargins.Right - this.BlankMargins.Left) / this.ScalingFactor - this.ZeroDial));
                        case LocalityStyles.Right:
                            return new Fennerel.Math.Span<float>(0, (float)((height - this.BlankMargins.Right - this.BlankMargins.Left) / this.ScalingFactor - this.ZeroDial));
                    }
                }
                // Reached when a range was assigned, or when Locality is none of the four handled
                // sides.
                return this._ValidDialRang;
            }
            set
            {
                // Assigning a span whose IsEmpty is true returns the getter to the derived range.
                if (this._ValidDialRang != value)
                {
                    this._ValidDialRang = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Content serialization makes the designer write out the members of the margins object
        /// rather than treating it as one opaque value.
        /// </summary>
        private Fennerel.Measurement.LengthMargins _BlankMargins;
        /// <summary>
        /// 获取或设置一个值,此值指示标尺上边及下边空白的长度赋
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Fennerel.Measurement.LengthMargins BlankMargins
        {
            get
            {
                return this._BlankMargins;
            }
            set
            {
                if (this._BlankMargins != value)
                {
                    this._BlankMargins = value;
                    this.Invalidate();
                }
            }
        }

        protected override void OnDockChanged(EventArgs e)
        {
            // Keeps Locality in step with docking: each edge dock selects the matching side, while
            // Fill and None fall back to Top. The Locality setter also reads Dock, so edge docks
            // win there too.
            switch (Dock)
            {
                case DockStyle.Top:
                    this.Locality = LocalityStyles.Top;
                    break;
                case DockStyle.Bottom:
                    this.Locality = LocalityStyles.Bottom;
                    break;
                case DockStyle.Left:
                    this.Locality = LocalityStyles.Left;
                    break;
                case DockStyle.Right:
                    this.Locality = LocalityStyles.Right;
                    break;
                case DockStyle.Fill:
                    this.Locality = LocalityStyles.Top;
                    break;
                case DockStyle.None:
                    this.Locality = LocalityStyles.Top;
                    break;
            }
        }

        /// <summary>
        /// Ruler length, thickness and clip area in the converted units, written by OnPaint. They
        /// are read by the drawing helpers, the tick-step properties, ValidDialRang and the
        /// indicator methods, and keep their values from the last paint.
        /// </summary>
        float width, height;
        RectangleF clipRectangle;
        /// <summary>
        /// Minimum spacing, in page units, between neighbouring short ticks and between labelled
        /// long ticks. UnitSmallDial and UnitBigDial pick steps that reach these spacings.
        /// </summary>
        const float smallDialWidth = 1f;
        const float bigDialWidth = 10f;

        protected override void OnPaint(PaintEventArgs e)
        {
            // The page unit is set and the transform reset first, because the conversion below
            // runs through this Graphics and its page settings.
            GraphicsTransform.SetPageUnit(e.Graphics, GraphicsUnit.Millimeter);
            e.Graphics.ResetTransform();
            // The control size is the first point and the clip rectangle is split into an origin
            // point and a size point, so all three pass through one conversion call.
            PointF[] ps = new PointF[]{
                new PointF(this.Width,  this.Height), 
                new PointF(e.ClipRectangle.X,  e.ClipRectangle.Y), 
                new PointF(e.ClipRectangle.Width,  e.ClipRectangle.Height)
            };
            GraphicsTransform.TransformPoints(e.Graphics, System.Drawing.Drawing2D.CoordinateSpace.World,
                System.Drawing.Drawing2D.CoordinateSpace.Device, ps);

            // From here on, width, height and clipRectangle are in converted units, while Width
            // and Height stay the control's own size.
            width = ps[0].X;
            height = ps[0].Y;
            this.clipRectangle = new RectangleF(ps[1].X, ps[1].Y, ps[2].X, ps[2].Y);

            float y0, y1, y2, y3;
            float x0, x1, x2, x3;
            switch (this.Locality)
            {
                case LocalityStyles.Top:
                    //绘制刻度尺
                    y0 = (float)(this.height - this.BlankMargins.Top);
                    // The Top ruler grows ticks upward from a baseline y0 near the bottom. y1 and
                    // y2 are the short and long tick tips at 20% and 40% of the inner thickness,
                    // and the band fills the next 50%, ending at y2. With height 30 and Top and
                    // Bottom margins of 1, the inner thickness is 28, so y0 = 29, y1 = 23.4, y2 =
                    // 17.8 and the band runs from 3.8 to 17.8.
                    y1 = (float)(y0 - (this.height - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.2f);
                    y2 = (float)(y0 - (this.height - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.4f);
                    y3 = (float)(y2 - (this.height - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.5f);
                    this.DrawHorizontal(e, y0, y1, y2, y3);
                    break;
                case LocalityStyles.Bottom:
                    //绘制刻度尺
                    y0 = (float)this.BlankMargins.Top;
                    // The Bottom ruler mirrors this and grows downward from the top strip; y3
                    // equals y2, so the band starts at the long tick tips. With the same numbers,
                    // y0 = 1, y1 = 6.6, y2 = 12.2 and the band covers 12.2 to 26.2.
                    y1 = (float)((this.height - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.2f + this.BlankMargins.Top);
                    y2 = (float)((this.height - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.4f + this.BlankMargins.Top);
                    y3 = y2;
                    this.DrawHorizontal(e, y0, y1, y2, y3);
                    break;
                case LocalityStyles.Left:
                    //绘制刻度尺
                    x0 = (float)(this.width - this.BlankMargins.Top);
                    // Same layout as Top, turned on its side: ticks grow leftward from x0 near the
                    // right edge, using width as the thickness.
                    x1 = (float)(x0 - (this.width - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.2f);
                    x2 = (float)(x0 - (this.width - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.4f);
                    x3 = (float)(x2 - (this.width - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.5f);
                    this.DrawVertical(e, x0, x1, x2, x3);
                    break;
                case LocalityStyles.Right:
                    //绘制刻度尺
                    x0 = (float)this.BlankMargins.Top;
                    // Same layout as Bottom, turned on its side: ticks grow rightward from the
                    // left strip and the band starts at x2.
                    x1 = (float)((this.width - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.2f + this.BlankMargins.Top);
                    x2 = (float)((this.width - this.BlankMargins.Top - this.BlankMargins.Bottom) * 0.4f + this.BlankMargins.Top);
                    x3 = x2;
                    this.DrawVertical(e, x0, x1, x2, x3);
                    break;
            }
            // The border is drawn last, so it sits over any ticks or band that reach the edge.
            ControlPaint.DrawBorder3D(e.Graphics,new Rectangle(0, 0, Width, Height), Border3DStyle);
            // A repaint has already covered the lines ShowDial drew directly, so their record is
            // dropped and the next ShowDial call does not paint over them in BackColor.
            this.old_ps = null;
        }

        /// <summary>
        /// Paints a horizontal ruler in order: the valid-range band, ticks from dial value 0 toward
        /// the right end, ticks from 0 toward the left end, then indicator lines in non-reversible
        /// mode. A line is drawn only when its position lies within the clip area widened by half a
        /// short step, and a label only within 2, so a partial repaint draws just the ticks near
        /// it.
        /// </summary>
        private void DrawHorizontal(PaintEventArgs e, float y0, float y1, float y2, float y3)
        {
            float g_zeroline = this.ZeroDial;
            // The band uses the same position formula as the ticks. With ZeroDial 0, UnitDialWidth
            // 1, ScalingFactor 2 and a range of 3 to 8, it starts at 6 and is 10 long.
            float rangeStart = (g_zeroline + this.ValidDialRang.Start * this.UnitDialWidth) * this.ScalingFactor;
            float rangeLength = (this.ValidDialRang.End - this.ValidDialRang.Start) * (this.UnitDialWidth * this.ScalingFactor);
            float bandHeight = (float)(((float)this.height - this.BlankMargins.Top - BlankMargins.Bottom) * 0.5f);//黑色区域的高度
            e.Graphics.FillRectangle(new SolidBrush(this.ForeColor), rangeStart, y3, rangeLength, bandHeight);
            // Forward pass: i is the dial value of each long tick, stepping by UnitBigDial until
            // its position reaches the right blank margin. Labels show i in dial units, so with
            // Inch they count inches while the spacing is multiplied by 25.4.
            for (float i = 0; (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor < this.width - this.BlankMargins.Right; i += this.UnitBigDial)
            {
                //绘制刻度
                if ((g_zeroline + (i + 1f) * this.UnitDialWidth) * this.ScalingFactor + 1f >= this.clipRectangle.Left
                    || (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - 1f <= this.clipRectangle.Right)
                {
                    // Long ticks use a 0.2 pen from the baseline to y2.
                    if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + this.UnitSmallDial * 0.5 >= this.clipRectangle.Left
                        && (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - this.UnitSmallDial * 0.5 <= this.clipRectangle.Right)
                    {
                        e.Graphics.DrawLine(new Pen(this.DialLineColor, 0.2f),
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            y0,
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            y2);
                    }
                    if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + 2 >= this.clipRectangle.Left
                        && (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - 2 <= this.clipRectangle.Right)
                    {
                        // The "0.#" format keeps at most one decimal, so 2.5 shows as "2.5" and 10
                        // as "10". FmtString centres the label on the tick, halfway across the
                        // band.
                        GraphicsTransform.DrawString(e.Graphics, String.Format("{0:0.#}", i), this.Font, new SolidBrush(this.DialFontColor),
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            bandHeight * 0.5f + y3,
                            this.FmtString);
                    }

                    // Short ticks fill the span up to the next long tick. The first one falls on
                    // the long tick itself and is drawn over it with the thinner 0.1 pen, up to y1
                    // only.
                    for (float j = i; j < i + this.UnitBigDial; j += this.UnitSmallDial)
                    {
                        if ((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor + this.UnitSmallDial * 0.5 >= this.clipRectangle.Left
                            && (g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor - this.UnitSmallDial * 0.5 <= this.clipRectangle.Right)
                        {
                            e.Graphics.DrawLine(new Pen(this.DialLineColor, 0.1f),
                                (float)((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor),
                                y0,
                                (float)((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor),
                                y1);
                        }
                    }
                }
            }
            // Backward pass: it starts again at 0, so the zero tick and label are drawn a second
            // time. It then steps down through negative dial values until the position falls to
            // the left blank margin.
            for (float i = 0; (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor > this.BlankMargins.Left; i -= this.UnitBigDial)
            {
                //绘制刻度
                if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + 1 >= this.clipRectangle.Left
                    || (g_zeroline + (i - 1) * this.UnitDialWidth) * this.ScalingFactor - 1 <= this.clipRectangle.Right)
                {
                    if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + this.UnitSmallDial * 0.5 >= this.clipRectangle.Left
                        && (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - this.UnitSmallDial * 0.5 <= this.clipRectangle.Right)
                    {
                        e.Graphics.DrawLine(new Pen(this.DialLineColor, 0.2f),
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            y0,
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            y2);
                    }
                    if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + 2 >= this.clipRectangle.Left
                        && (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - 2 <= this.clipRectangle.Right)
                    {
                        GraphicsTransform.DrawString(e.Graphics, String.Format("{0:0.#}", i), this.Font, new SolidBrush(this.DialFontColor),
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            bandHeight * 0.5f + y3,
                            this.FmtString);
                    }

                    // Short ticks here run downward from each long tick toward the next lower one.
                    for (float j = i; j > i - this.UnitBigDial; j -= this.UnitSmallDial)
                    {
                        if ((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor + this.UnitSmallDial * 0.5 >= this.clipRectangle.Left
                            && (g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor - this.UnitSmallDial * 0.5 <= this.clipRectangle.Right)
                        {
                            e.Graphics.DrawLine(new Pen(this.DialLineColor, 0.1f),
                                (float)((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor),
                                y0,
                                (float)((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor),
                                y1);
                        }
                    }
                }
            }
            // Indicator lines are part of the painted image only in non-reversible mode.
            if (this.ShowDialPoints != null && !this.ReversibleLine)
            {
                foreach (PointF p in this.ShowDialPoints)
                {
                    if ((g_zeroline + p.X) * this.ScalingFactor >= this.clipRectangle.Left && (g_zeroline + p.X) * this.ScalingFactor <= this.clipRectangle.Right)
                    {
                        // Each point's X is added to ZeroDial without UnitDialWidth, and the line
                        // crosses the whole thickness of the ruler.
                        e.Graphics.DrawLine(new Pen(this.ShowDialLineColor, 0.1f), (g_zeroline + p.X) * this.ScalingFactor, 0, (g_zeroline + p.X) * this.ScalingFactor, this.height);
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence as DrawHorizontal with the axes swapped: tick positions run along y and
        /// are tested against the clip's Top and Bottom, while band and label offsets run along x.
        /// Labels are tested within 1 instead of 2, and indicator points use their Y.
        /// </summary>
        private void DrawVertical(PaintEventArgs e, float x0, float x1, float x2, float x3)
        {
            float g_zeroline = this.ZeroDial;
            float rangeStart = (g_zeroline + this.ValidDialRang.Start * this.UnitDialWidth) * this.ScalingFactor;
            float bandWidth = (float)(((float)this.width - this.BlankMargins.Top - BlankMargins.Bottom) * 0.5f); //黑色区域的长度
            // Band length along the ruler, from the same range conversion as the horizontal band.
            float rangeLength = (this.ValidDialRang.End - this.ValidDialRang.Start) * (this.UnitDialWidth * this.ScalingFactor); //黑色区域的高度
            e.Graphics.FillRectangle(new SolidBrush(this.ForeColor), x3, rangeStart, bandWidth, rangeLength);
            // Forward pass down the ruler until the position reaches height less the Right margin.
            for (float i = 0; (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor < this.height - this.BlankMargins.Right; i += this.UnitBigDial)
            {
                //绘制刻度
                if ((g_zeroline + (i + 1f) * this.UnitDialWidth) * this.ScalingFactor + 1f >= this.clipRectangle.Top
                    || (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - 1f <= this.clipRectangle.Bottom)
                {
                    if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + this.UnitSmallDial * 0.5 >= this.clipRectangle.Top
                        && (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - this.UnitSmallDial * 0.5 <= this.clipRectangle.Bottom)
                    {
                        e.Graphics.DrawLine(new Pen(this.DialLineColor, 0.2f),
                            x0,
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            x2,
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor));
                    }
                    if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + 1 >= this.clipRectangle.Top
                        && (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - 1 <= this.clipRectangle.Bottom)
                    {
                        GraphicsTransform.DrawString(e.Graphics, String.Format("{0:0.#}", i), this.Font, new SolidBrush(this.DialFontColor),
                            bandWidth * 0.5f + x3,
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            this.FmtString);
                    }

                    for (float j = i; j < i + this.UnitBigDial; j += this.UnitSmallDial)
                    {
                        if ((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor + this.UnitSmallDial * 0.5 >= this.clipRectangle.Top
                            && (g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor - this.UnitSmallDial * 0.5 <= this.clipRectangle.Bottom)
                        {
                            e.Graphics.DrawLine(new Pen(this.DialLineColor, 0.1f),
                                x0,
                                (float)((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor),
                                x1,
                                (float)((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor));
                        }
                    }
                }
            }
            // Backward pass from 0 up toward the top, stopping at the Left margin.
            for (float i = 0; (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor > this.BlankMargins.Left; i -= this.UnitBigDial)
            {
                //绘制刻度
                if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + 1 >= this.clipRectangle.Top
                    || (g_zeroline + (i - 1) * this.UnitDialWidth) * this.ScalingFactor - 1 <= this.clipRectangle.Bottom)
                {
                    if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + this.UnitSmallDial * 0.5 >= this.clipRectangle.Top
                        && (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - this.UnitSmallDial * 0.5 <= this.clipRectangle.Bottom)
                    {
                        e.Graphics.DrawLine(new Pen(this.DialLineColor, 0.2f),
                            x0,
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            x2,
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor));
                    }
                    if ((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor + 1 >= this.clipRectangle.Top
                        && (g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor - 1 <= this.clipRectangle.Bottom)
                    {
                        GraphicsTransform.DrawString(e.Graphics, String.Format("{0:0.#}", i), this.Font, new SolidBrush(this.DialFontColor),
                            bandWidth * 0.5f + x3,
                            (float)((g_zeroline + i * this.UnitDialWidth) * this.ScalingFactor),
                            this.FmtString);
                    }

                    for (float j = i; j > i - this.UnitBigDial; j -= this.UnitSmallDial)
                    {
                        if ((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor + this.UnitSmallDial * 0.5 >= this.clipRectangle.Top
                            && (g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor - this.UnitSmallDial * 0.5 <= this.clipRectangle.Bottom)
                        {
                            e.Graphics.DrawLine(new Pen(this.DialLineColor, 0.1f),
                                x0,
                                (float)((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor),
                                x1,
                                (float)((g_zeroline + j * this.UnitDialWidth) * this.ScalingFactor));
                        }
                    }
                }
            }

            if (this.ShowDialPoints != null && !this.ReversibleLine)
            {
                foreach (PointF p in this.ShowDialPoints)
                {
                    if ((g_zeroline + p.Y) * this.ScalingFactor >= this.clipRectangle.Top && (g_zeroline + p.Y) * this.ScalingFactor <= this.clipRectangle.Bottom)
                    {
                        // Each indicator line crosses the ruler horizontally at the point's
                        // converted Y.
                        e.Graphics.DrawLine(new Pen(this.ShowDialLineColor, 0.1f), 0, (g_zeroline + p.Y) * this.ScalingFactor, this.height, (g_zeroline + p.Y) * this.ScalingFactor);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the short-tick step in dial units: the first of 0.01, 0.02, 0.05, 0.1, 0.2 and
        /// 0.5 whose spacing UnitDialWidth * ScalingFactor * step reaches smallDialWidth. With
        /// UnitDialWidth 1 and ScalingFactor 4, the spacings are 0.04, 0.08, 0.2, 0.4, 0.8 and 2,
        /// so 0.5 is chosen.
        /// </summary>
        private float UnitSmallDial
        {
            get
            {
                float 结果 = smallDialWidth;
                if (UnitDialWidth * ScalingFactor * 0.01f >= smallDialWidth)
                {
                    结果 = 0.01f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.02f >= smallDialWidth)
                {
                    结果 = 0.02f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.05f >= smallDialWidth)
                {
                    结果 = 0.05f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.1f >= smallDialWidth)
                {
                    结果 = 0.1f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.2f >= smallDialWidth)
                {
                    结果 = 0.2f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.5f >= smallDialWidth)
                {
                    结果 = 0.5f;
                }
                else
                {
                    // When even half a unit is too tight, whole steps are tried from 1 upward
                    // while the spacing stays within the ruler length. With a scale of 0.3, steps
                    // 1 to 3 give 0.3, 0.6 and 0.9 and step 4 gives 1.2, so 4 is returned if the
                    // ruler is at least 1.2 long. If no step fits, smallDialWidth (1) is returned.
                    float w;
                    // The length along the ruler comes from the last paint, so it depends on
                    // orientation.
                    if (this.Locality == LocalityStyles.Top || this.Locality == LocalityStyles.Bottom)
                    {
                        w = width;
                    }
                    else
                    {
                        w = height;
                    }
                    for (int i = 1; UnitDialWidth * ScalingFactor * i <= w; i++)
                    {
                        if (UnitDialWidth * ScalingFactor * i >= smallDialWidth)
                        {
                            结果 = i;
                            break;
                        }
                    }
                }

                return 结果;
            }
        }
        /// <summary>
        /// Backing field for Locality; only the Locality setter writes it.
        /// </summary>
        Fennerel.Forms.Drawing.LocalityStyles _Locality;

        protected override void OnSizeChanged(EventArgs e)
        {
            // Any resize repaints the whole control, because the band, tick ends and label
            // positions are all derived from the size.
            this.Invalidate();
        }

        /// <summary>
        /// Default long and short sides in pixels; OnLocalityChanged swaps them for vertical
        /// rulers.
        /// </summary>
        const int constHeight = 30;
        const int constWidth = 500;

        /// <summary>
        /// One StringFormat is kept and rewritten on every read, so labels always get the settings
        /// for the current Locality.
        /// </summary>
        StringFormat _FmtString = new StringFormat();
        private StringFormat FmtString
        {
            get
            {
                // Both sides centre the label on its anchor point. FormatFlags is replaced, not
                // combined, so horizontal rulers get only right-to-left direction and vertical
                // ones only vertical text running along the ruler.
                switch (this.Locality)
                {
                    case LocalityStyles.Top:
                        this._FmtString.Alignment = StringAlignment.Center;
                        this._FmtString.LineAlignment = StringAlignment.Center;
                        this._FmtString.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                        break;
                    case LocalityStyles.Bottom:
                        this._FmtString.Alignment = StringAlignment.Center;
                        this._FmtString.LineAlignment = StringAlignment.Center;
                        this._FmtString.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                        break;
                    case LocalityStyles.Left:
                        this._FmtString.Alignment = StringAlignment.Center;
                        this._FmtString.LineAlignment = StringAlignment.Center;
                        this._FmtString.FormatFlags = StringFormatFlags.DirectionVertical;
                        break;
                    case LocalityStyles.Right:
                        this._FmtString.Alignment = StringAlignment.Center;
                        this._FmtString.LineAlignment = StringAlignment.Center;
                        this._FmtString.FormatFlags = StringFormatFlags.DirectionVertical;
                        break;
                }
                return this._FmtString;
            }

        }

        /// <summary>
        /// Border style drawn around the ruler at the end of each paint; it starts flat.
        /// </summary>
        Border3DStyle _Border3DStyle = Border3DStyle.Flat;
        /// <summary>
        /// 获取或设置边框3D效果的样式
        /// </summary>
        public Border3DStyle Border3DStyle
        {
            get { return this._Border3DStyle; }
            set
            {
                if (this._Border3DStyle != value)
                {
                    this._Border3DStyle = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Last accepted indicator points in dial values. Assignments are compared by reference, so
        /// changing the array in place and assigning it again has no effect.
        /// </summary>
        PointF[] _ShowDialPoints;

        /// <summary>
        /// Routes a new set of indicator points by mode. In reversible mode, ShowDial draws them at
        /// once and erases the previous set. Otherwise, old and new points are merged and
        /// RefreshShowDial invalidates the span covering both, so the next paint removes the old
        /// lines and draws the new ones.
        /// </summary>
        private void InvokeShowDial(PointF[] pois)
        {
            if (this._ShowDialPoints != pois)
            {
                if (this.ReversibleLine)
                {
                    this._ShowDialPoints = pois;
                    ShowDial(this._ShowDialPoints);
                }
                else
                {
                    PointF[] oldValue = this._ShowDialPoints;
                    // The merged list only sizes the invalidated area: an old point at X 10 and a
                    // new one at 40 invalidate the whole span from 10 to 40.
                    this._ShowDialPoints = pois;
                    List<PointF> ps = new List<PointF>();
                    if (oldValue != null) ps.AddRange(oldValue);
                    if (pois != null) ps.AddRange(pois);
                    PointF[] points = new PointF[ps.Count];
                    ps.CopyTo(points);
                    RefreshShowDial(points);
                    this._ShowDialPoints = pois;
                }
            }
        }
        /// <summary>
        /// 获取或设置需要在标尺上显示指示线的点
        /// </summary>
        public PointF[] ShowDialPoints
        {
            get { return this._ShowDialPoints; }
            set
            {
                // Each assignment either draws lines at once or invalidates their area, depending
                // on ReversibleLine.
                this.InvokeShowDial(value);
            }
        }

        /// <summary>
        /// Page positions of the marks ShowDial last drew directly, kept so the next call can paint
        /// over them in BackColor; OnPaint clears it.
        /// </summary>
        PointF[] old_ps = null;

        /// <summary>
        /// Draws indicator marks outside the paint cycle on a Graphics from CreateGraphics. Points
        /// are copied and their coordinate along the ruler converted to a page position. The
        /// previous marks are overdrawn in BackColor, and the new ones are drawn in
        /// ShowDialLineColor as two short segments inside the blank strips on both sides of the
        /// ticks. OnPaint never redraws these marks in reversible mode, so a repaint of their area
        /// removes them.
        /// </summary>
        private void ShowDial(PointF[] points)
        {
            PointF[] ps = null;
            if (points != null)
            {
                // The caller's array is copied so converting positions does not change the stored
                // dial values.
                ps = new PointF[points.Length];
                points.CopyTo(ps, 0);
                for (int i = 0; i <= ps.Length - 1; i++)
                {
                    if (this.Locality == LocalityStyles.Top || this.Locality == LocalityStyles.Bottom)
                    {
                        // Only X is converted for horizontal rulers and only Y for vertical ones:
                        // ZeroDial is added and ScalingFactor applied, but not UnitDialWidth. X 3
                        // with ZeroDial 2 and ScalingFactor 10 becomes 50.
                        ps[i].X = (this.ZeroDial + ps[i].X) * this.ScalingFactor;
                    }
                    else if (this.Locality == LocalityStyles.Left || this.Locality == LocalityStyles.Right)
                    {
                        ps[i].Y = (this.ZeroDial + ps[i].Y) * this.ScalingFactor;
                    }
                }
            }
            Graphics g = this.CreateGraphics();
            // Uses the same millimetre page unit OnPaint requests, so marks line up with the
            // ticks.
            g.PageUnit = GraphicsUnit.Millimeter;
            g.ResetTransform();
            if (this.Locality == LocalityStyles.Top || this.Locality == LocalityStyles.Bottom)
            {
                // Old marks are erased before new ones are drawn, so a point present in both sets
                // ends up visible.
                if (old_ps != null)
                {
                    foreach (PointF p in old_ps)
                    {
                        if (p.X > 0 && p.X < Width)
                        {
                            g.DrawLine(new Pen(this.BackColor, 0.1f), new PointF(p.X, 0), new PointF(p.X, (float)this.BlankMargins.Top));
                            g.DrawLine(new Pen(this.BackColor, 0.1f), new PointF(p.X, (float)(height - this.BlankMargins.Bottom)), new PointF(p.X, height));
                        }
                    }
                }
                if (ps != null)
                {
                    foreach (PointF p in ps)
                    {
                        if (p.X > 0 && p.X < Width)
                        {
                            g.DrawLine(new Pen(this.ShowDialLineColor, 0.1f), new PointF(p.X, 0), new PointF(p.X, (float)this.BlankMargins.Top));
                            g.DrawLine(new Pen(this.ShowDialLineColor, 0.1f), new PointF(p.X, (float)(height - this.BlankMargins.Bottom)), new PointF(p.X, height));
                        }
                    }
                }
            }
            else if (this.Locality == LocalityStyles.Left || this.Locality == LocalityStyles.Right)
            {
                if (old_ps != null)
                {
                    foreach (PointF p in old_ps)
                    {
                        if (p.Y > 0 && p.Y < Height)
                        {
                            g.DrawLine(new Pen(this.BackColor, 0.1f), new PointF(0, p.Y), new PointF((float)this.BlankMargins.Top, p.Y));
                            g.DrawLine(new Pen(this.BackColor, 0.1f), new PointF((float)(width - this.BlankMargins.Bottom), p.Y), new PointF(width, p.Y));
                        }
                    }
                }
                if (ps != null)
                {
                    foreach (PointF p in ps)
                    {
                        if (p.Y > 0 && p.Y < Height)
                        {
                            g.DrawLine(new Pen(this.ShowDialLineColor, 0.1f), new PointF(0, p.Y), new PointF((float)this.BlankMargins.Top, p.Y));
                            g.DrawLine(new Pen(this.ShowDialLineColor, 0.1f), new PointF((float)(width - this.BlankMargins.Bottom), p.Y), new PointF(width, p.Y));
                        }
                    }
                }
            }
            // The converted copy becomes old_ps; a null argument erases the old marks and leaves
            // nothing recorded.
            old_ps = ps;
            // The Graphics from CreateGraphics belongs to the caller and is released here.
            g.Dispose();
        }

        /// <summary>
        /// Invalidates the span covered by a set of indicator points so the next paint redraws it.
        /// It finds the lowest and highest coordinate along the ruler and builds a rectangle across
        /// the full thickness. That rectangle is converted to device space and widened by 2 pixels
        /// on every side. With ZeroDial 0 and ScalingFactor 1, points at X 10 and 40 give a world
        /// span from 10 to 40, while a single point gives zero width that the margin turns into a
        /// 4-pixel strip.
        /// </summary>
        private void RefreshShowDial(PointF[] points)
        {
            float minXY = float.PositiveInfinity;
            float minXY2 = float.PositiveInfinity;
            float maxXY = float.NegativeInfinity;
            float maxXY2 = float.NegativeInfinity;
            bool isFirst = true;

            foreach (PointF p in points)
            {
                if (isFirst)
                {
                    if (this.Locality == LocalityStyles.Top || this.Locality == LocalityStyles.Bottom)
                    {
                        minXY = p.X;
                        minXY2 = p.X;
                        maxXY = p.X;
                        maxXY2 = p.X;
                    }
                    else
                    {
                        minXY = p.Y;
                        minXY2 = p.Y;
                        maxXY = p.Y;
                        maxXY2 = p.Y;
                    }
                    isFirst = false;
                }
                else
                {
                    if (this.Locality == LocalityStyles.Top || this.Locality == LocalityStyles.Bottom)
                    {
                        if (p.X < minXY) minXY = p.X;
                        if (p.X < minXY2) minXY2 = p.X;
                        if (p.X > maxXY) maxXY = p.X;
                        if (p.X > maxXY2) maxXY2 = p.X;
                    }
                    else
                    {
                        if (p.Y < minXY) minXY = p.Y;
                        if (p.Y < minXY2) minXY2 = p.Y;
                        if (p.Y > maxXY) maxXY = p.Y;
                        if (p.Y > maxXY2) maxXY2 = p.Y;
                    }
                }
            }
            RectangleF r;
            if (this.Locality == LocalityStyles.Top || this.Locality == LocalityStyles.Bottom)
            {
                // Positions use (value + ZeroDial) * ScalingFactor without UnitDialWidth, the same
                // formula the indicator drawing uses.
                r = new RectangleF((minXY + this.ZeroDial) * this.ScalingFactor,
                    0,
                    (maxXY2 - minXY) * this.ScalingFactor,
                    height);
            }
            else
            {
                r = new RectangleF(0, (minXY + this.ZeroDial) * this.ScalingFactor,
                    width,
                   (maxXY - minXY2) * this.ScalingFactor);
            }
            Graphics g = this.CreateGraphics();
            g.PageUnit = GraphicsUnit.Millimeter;
            g.ResetTransform();
            // Invalidate takes pixel coordinates, so the world rectangle is converted before use.
            GraphicsTransform.WorldToDevice(g, ref r);
            g.Dispose();
            this.Invalidate(new System.Drawing.Rectangle(
                (int)(r.X - 2), (int)(r.Y - 2), (int)(r.Width + 4), (int)(r.Height + 4)));
        }

        /// <summary>
        /// Raises LocalityChanged before resizing, so handlers see the new Locality but the old
        /// size. Horizontal sides then get 500 by 30 and vertical sides 30 by 500, replacing any
        /// size set earlier. The resize itself also triggers OnSizeChanged.
        /// </summary>
        protected virtual void OnLocalityChanged(EventArgs e)
        {
            if (this.LocalityChanged != null)
            {
                LocalityChanged(this, e);
            }
            switch (this.Locality)
            {
                case LocalityStyles.Top:
                    this.Height = constHeight;
                    this.Width = constWidth;
                    break;
                case LocalityStyles.Bottom:
                    this.Height = constHeight;
                    this.Width = constWidth;
                    break;
                case LocalityStyles.Left:
                    this.Width = constHeight;
                    this.Height = constWidth;
                    break;
                case LocalityStyles.Right:
                    this.Width = constHeight;
                    this.Height = constWidth;
                    break;
            }
            this.Invalidate();
        }

        public event EventHandler LocalityChanged;

        /// <summary>
        /// Side of the control the ticks face; it decides orientation, default size and label
        /// layout. When docked to an edge, the setter stores the side matching Dock whatever value
        /// is assigned; only with Fill or None does the assigned value take effect.
        /// OnLocalityChanged runs whenever the assigned value differs from the current one, even if
        /// docking leaves the stored value unchanged.
        /// </summary>
        public Fennerel.Forms.Drawing.LocalityStyles Locality
        {
            get { return this._Locality; }
            set
            {
                if (this._Locality != value)
                {
                    switch (Dock)
                    {
                        case DockStyle.Top:
                            this._Locality = LocalityStyles.Top;
                            break;
                        case DockStyle.Bottom:
                            this._Locality = LocalityStyles.Bottom;
                            break;
                        case DockStyle.Left:
                            this._Locality = LocalityStyles.Left;
                            break;
                        case DockStyle.Right:
                            this._Locality = LocalityStyles.Right;
                            break;
                        case DockStyle.Fill:
                            this._Locality = value;
                            break;
                        case DockStyle.None:
                            this._Locality = value;
                            break;
                    }
                    this.OnLocalityChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Chooses the labelled long-tick step the same way as UnitSmallDial, against bigDialWidth
        /// (10) instead of 1. With UnitDialWidth 1 and ScalingFactor 300, it returns 0.05 (spacing
        /// 15) while UnitSmallDial returns 0.01 (spacing 3), so each long step holds five short
        /// steps.
        /// </summary>
        private float UnitBigDial
        {
            get
            {
                float 结果 = bigDialWidth;
                if (UnitDialWidth * ScalingFactor * 0.01 >= bigDialWidth)
                {
                    结果 = 0.01f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.02 >= bigDialWidth)
                {
                    结果 = 0.02f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.05 >= bigDialWidth)
                {
                    结果 = 0.05f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.1 >= bigDialWidth)
                {
                    结果 = 0.1f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.2 >= bigDialWidth)
                {
                    结果 = 0.2f;
                }
                else if (UnitDialWidth * ScalingFactor * 0.5 >= bigDialWidth)
                {
                    结果 = 0.5f;
                }
                else
                {
                    // In the whole-number fallback, a scale of 4 gives spacings 4, 8 and 12 and
                    // returns 3 when the ruler is at least 12 long; otherwise 10 is returned.
                    float w;
                    if (this.Locality == LocalityStyles.Top || this.Locality == LocalityStyles.Bottom)
                    {
                        w = width;
                    }
                    else
                    {
                        w = height;
                    }

                    for (int i = 1; UnitDialWidth * ScalingFactor * i <= w; i++)
                    {
                        if (UnitDialWidth * ScalingFactor * i >= bigDialWidth)
                        {
                            结果 = i;
                            break;
                        }
                    }
                }

                return 结果;
            }
        }

        private Color _ShowDialLineColor = Color.Aqua;
        /// <summary>
        /// 获取或设置快速调节线的颜色
        /// </summary>
        public Color ShowDialLineColor
        {
            get
            {
                return this._ShowDialLineColor;
            }
            set
            {
                // A change does not repaint the whole control; RefreshShowDial invalidates only
                // the span of the current points. In reversible mode that repaint draws no
                // indicator lines, because painting draws them only when ReversibleLine is false.
                if (this._ShowDialLineColor != value)
                {
                    this._ShowDialLineColor = value;
                    if (this._ShowDialPoints != null)
                    {
                        this.RefreshShowDial(this.ShowDialPoints);
                    }
                }
            }
        }

        /// <summary>
        /// Pen colour for every long and short tick.
        /// </summary>
        private Color _DialLineColor = Color.Black;
        /// <summary>
        /// 获取或设置标尺刻度的颜色
        /// </summary>
        public Color DialLineColor
        {
            get { return this._DialLineColor; }
            set
            {
                if (this._DialLineColor != value)
                {
                    this._DialLineColor = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Brush colour for the tick labels.
        /// </summary>
        private Color _DialFontColor = Color.Black;
        /// <summary>
        /// 获取或设置字体的颜色
        /// </summary>
        public Color DialFontColor
        {
            get
            {
                return this._DialFontColor;
            }
            set
            {
                if (this._DialFontColor != value)
                {
                    this._DialFontColor = value;
                    this.Invalidate();
                }
            }
        }

        private bool _ReversibleLine = true;

        /// <summary>
        /// 获取或设置一个值,此值指示标尺是否为可逆线,默认为true.
        /// 若为非可逆线,则标尺的速度将大幅降低.
        /// </summary>
        public bool ReversibleLine
        {
            get
            {
                return this._ReversibleLine;
            }
            set
            {
                // Only the flag is stored and nothing is redrawn. Lines already on screen stay as
                // drawn in the previous mode until the next ShowDialPoints assignment or repaint.
                if (this._ReversibleLine != value)
                {
                    this._ReversibleLine = value;
                }
            }
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Scale));
            SuspendLayout();
            // 
            // Scale
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.ResumeLayout(false);

        }
    }
}
