/*
 * Draws a ruler strip along one edge of a container, chosen by Locality, with ticks counted
 * outward from ZeroDialPoint and a red cursor line that follows the mouse. Container changes,
 * Locality changes and the Width and Height setters lead into CalculateSize (control size from
 * ruler length and thickness), Adject (font and placement beside the container) and
 * OnVisualUpdate, which asks for a repaint. Display picks one of four Draw methods by Locality;
 * each fills a background, a lavender band for ValidDial and ticks spaced MinDial apart, with
 * labelled major ticks at multiples of OneDial. Mouse moves set GSPoint, which only invalidates
 * the strip around the old and new cursor line, and the next Display paints the line when
 * ShowDialValidFlag is set.
 */
using System;

using Fennerel.Math;

namespace Fennerel.Visual
{

    /// <summary>
    /// A ruler control; the ruler's length along its axis is kept in Width and its thickness in
    /// Height, whichever screen axis the Locality puts them on.
    /// </summary>
    public class VisualScale:VisualControl
    {
        /// <summary>
        /// Major tick interval in dial units; MinDial, CurDial and every Draw method derive from
        /// it, and a value of zero or less makes MinDial start from 1 instead.
        /// </summary>
        private float _OneDial = 10f;
        /// <summary>
        /// Explicitly set span; while it reports IsEmpty the ValidDial getter computes a default
        /// from the current geometry instead.
        /// </summary>
        private Fennerel.Math.Span<float> _ValidDial;
        public Fennerel.Math.Span<float> ValidDial
        {
            get
            {
                // With nothing stored, the span is derived on every read, so it follows
                // ZeroDialPoint, Width and Location as they change. For a horizontal ruler with
                // ZeroDialPoint.X 0, Width 100 and Location.X -5, it runs from 0 to 100 - 0 - 5 -
                // 5 = 90.
                if (_ValidDial.IsEmpty)
                {
                    switch (Locality)
                    {
                        case Forms.Drawing.LocalityStyles.AboveTop:
                            {
                                return new Fennerel.Math.Span<float>(ZeroDialPoint.X, Width - ZeroDialPoint.X + (float)Location.X
                                    - BlankSpace);
                            }
                        case Forms.Drawing.LocalityStyles.BelowBottom:
                            {
                                return new Fennerel.Math.Span<float>(ZeroDialPoint.X, Width - ZeroDialPoint.X + (float)Location.X
                                    - BlankSpace);
                            }
                        // Side rulers use the Y coordinates; Width still holds the ruler's length
                        // because Container_SizeChanged copies the container's height into it for
                        // these localities.
                        case Forms.Drawing.LocalityStyles.LeftLeft:
                            {
                                return new Fennerel.Math.Span<float>(ZeroDialPoint.Y, Width - ZeroDialPoint.Y + (float)Location.Y
                                    - BlankSpace);
                            }
                        case Forms.Drawing.LocalityStyles.RightRight:
                            {
                                return new Fennerel.Math.Span<float>(ZeroDialPoint.Y, Width - ZeroDialPoint.Y + (float)Location.Y
                                    - BlankSpace);
                            }
                        // Localities other than the four sides get the same span as a horizontal
                        // ruler.
                        default:
                            return new Fennerel.Math.Span<float>(ZeroDialPoint.X, Width - ZeroDialPoint.X + (float)Location.X
                                - BlankSpace);
                    }
                }
                else
                {
                    return _ValidDial;
                }
            }
            set
            {
                // An equal value skips the repaint request; a new one repaints the whole control
                // because the lavender band moves.
                if (_ValidDial != value)
                {
                    _ValidDial = value;
                    OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                        GetVisualUpdateRegion(), true, true, false));
                }
            }
        }
        /// <summary>
        /// Setting a different interval repaints the whole ruler, since tick spacing and labels all
        /// depend on it.
        /// </summary>
        public float OneDial
        {
            get
            {
                return _OneDial;
            }
            set
            {
                if (_OneDial != value)
                {
                    _OneDial = value;
                    OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                        GetVisualUpdateRegion(), true, true, false));
                }
            }
        }

        /// <summary>
        /// Cursor position along the ruler in OneDial units, measured from ValidDial.Start: with
        /// GSPoint.X 35, Start 5 and OneDial 10 the result is (35 - 5) / 10 = 3. Localities other
        /// than the four sides leave NaN, and a OneDial of 0 yields an infinity or NaN because
        /// float division does not throw.
        /// </summary>
        public float CurDial
        {
            get
            {
                var _Result = float.NaN;
                switch (Locality)
                {
                    case Forms.Drawing.LocalityStyles.AboveTop:
                        _Result = (GSPoint.X - ValidDial.Start) / OneDial;
                        break;
                    case Forms.Drawing.LocalityStyles.BelowBottom:
                        _Result = (GSPoint.X - ValidDial.Start) / OneDial;
                        break;
                    case Forms.Drawing.LocalityStyles.LeftLeft:
                        _Result = (GSPoint.Y - ValidDial.Start) / OneDial;
                        break;
                    case Forms.Drawing.LocalityStyles.RightRight:
                        _Result = (GSPoint.Y - ValidDial.Start) / OneDial;
                        break;
                }
                return _Result;
            }
        }

        /// <summary>
        /// Last mouse position, in the same coordinate space as Location and Size.
        /// </summary>
        private System.Drawing.PointF _GSPoint;
        public System.Drawing.PointF GSPoint
        {
            get
            {
                return _GSPoint;
            }
            // Every assignment, even of an unchanged point, calls ShowDial(null), which only
            // requests a repaint of the cursor strip; the line itself is painted later by Display.
            set
            {
                _GSPoint = value;
                ShowDial(null);
            }
        }

        /// <summary>
        /// Spacing between adjacent ticks, in the same units as coordinates. It subdivides the
        /// major interval as finely as possible while keeping ticks at least five pels
        /// (VisualBase.PelsWidth) apart.
        /// </summary>
        float MinDial
        {
            get
            {
                float _MinDial;
                if (OneDial <= 0)
                {
                    _MinDial = 1;
                }
                else
                {
                    _MinDial = OneDial;
                }
                // The limit T is five times PelsWidth; tenths, fifths and halves of the base
                // interval are tried in that order and the first that reaches T wins. With OneDial
                // 10 and PelsWidth 0.2, T is 1 and a tenth (1) already qualifies; with PelsWidth
                // 0.5, T is 2.5, so 1 and 2 fail and the half, 5, is taken.
                if ((_MinDial * 0.1 >= VisualBase.PelsWidth
                    * 5))
                {
                    _MinDial = _MinDial * 0.1f;
                }
                else
                {
                    if (_MinDial * 0.2 >= VisualBase.PelsWidth * 5)
                    {
                        _MinDial = _MinDial * 0.2f;
                    }
                    else if (_MinDial * 0.5 >= VisualBase.PelsWidth * 5)
                    {
                        _MinDial = _MinDial * 0.5f;
                    }
                    else
                    {
                        // When even half an interval is too narrow, widen to the first whole
                        // multiple of the base that reaches the limit, searching only while the
                        // multiple still fits within Width.
                        for (int i = 1; (_MinDial * i <= Width); i++)
                        {
                            if ((_MinDial * i >= VisualBase.PelsWidth * 5))
                            {
                                _MinDial = _MinDial * i;
                                break;
                            }
                        }
                        // If the search ran past Width without reaching the limit, clamp to the
                        // limit itself; this keeps the Draw loops advancing as long as PelsWidth
                        // is positive.
                        if (_MinDial < VisualBase.PelsWidth * 5)
                        {
                            _MinDial = VisualBase.PelsWidth * 5;
                        }
                    }
                }
                return _MinDial;
            }
        }
        #region "Display"

        /// <summary>
        /// Base drawing comes first so the ruler paints over it, and the cursor line last so it
        /// lies over the ticks; Localities outside the four sides draw no ticks but can still draw
        /// the cursor line.
        /// </summary>
        public override void Display(Forms.Drawing.DrawGraphics ds)
        {
            base.Display(ds);
            switch (Locality)
            {
                case Forms.Drawing.LocalityStyles.AboveTop:
                    DrawTop(ds);
                    break;
                case Forms.Drawing.LocalityStyles.BelowBottom:
                    DrawBottom(ds);
                    break;
                case Forms.Drawing.LocalityStyles.LeftLeft:
                    DrawLeft(ds);
                    break;
                case Forms.Drawing.LocalityStyles.RightRight:
                    DrawRight(ds);
                    break;
            }
            if (ShowDialValidFlag)
            {
                ShowDial(ds);
            }
        }
        /// <summary>
        /// Shared label format; centering on both axes makes the point passed to DrawString the
        /// middle of each label.
        /// </summary>
        [NonSerialized()]
        private System.Drawing.StringFormat _FmtString = new System.Drawing.StringFormat();
        private System.Drawing.StringFormat FmtString
        {
            get
            {
                return _FmtString;
            }
        }
        /// <summary>
        /// Sets the label centering once for the control's lifetime and gives the control a margin
        /// of 2 on every side.
        /// </summary>
        public VisualScale() : base()
        {
            this.FmtString.Alignment = System.Drawing.StringAlignment.Center;
            this.FmtString.LineAlignment = System.Drawing.StringAlignment.Center;

            BlankMargins = new Measurement.LengthMargins(2, 2, 2, 2);
        }

        /// <summary>
        /// Forwarding the position to GSPoint is what makes the cursor line track the mouse.
        /// </summary>
        protected internal override void OnMouseMove(Forms.Views.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            GSPoint = e.GSPoint;
        }
        /// <summary>
        /// Gates only the painting in Display; GSPoint changes still request refreshes of the
        /// cursor strip when it is false.
        /// </summary>
        private bool _ShowDialValidFlag = true;

        public bool ShowDialValidFlag
        {
            get
            {
                return _ShowDialValidFlag;
            }
            set
            {
                _ShowDialValidFlag = value;
            }
        }
        /// <summary>
        /// Works in two modes: with a null ds it only requests a refresh of the strip around the
        /// cursor line, and with a graphics context it paints the line.
        /// </summary>
        private void ShowDial(Forms.Drawing.DrawGraphics ds)
        {
            var DialStart = new System.Drawing.PointF();
            var DialEnd = new System.Drawing.PointF();
            // The line crosses the ruler's full thickness at the cursor coordinate: vertical for
            // top and bottom rulers, horizontal for side rulers. Other localities leave both ends
            // at the origin.
            switch (Locality)
            {
                case Forms.Drawing.LocalityStyles.AboveTop:
                    DialStart = new System.Drawing.PointF(GSPoint.X, (float)Location.Y);
                    DialEnd = new System.Drawing.PointF(GSPoint.X, (float)(Location.Y + Size.Height));
                    break;
                case Forms.Drawing.LocalityStyles.BelowBottom:
                    DialStart = new System.Drawing.PointF(GSPoint.X, (float)Location.Y);
                    DialEnd = new System.Drawing.PointF(GSPoint.X, (float)(Location.Y + Size.Height));
                    break;
                case Forms.Drawing.LocalityStyles.LeftLeft:
                    DialStart = new System.Drawing.PointF((float)Location.X, GSPoint.Y);
                    DialEnd = new System.Drawing.PointF((float)(Location.X + Size.Width), GSPoint.Y);
                    break;
                case Forms.Drawing.LocalityStyles.RightRight:
                    DialStart = new System.Drawing.PointF((float)Location.X, GSPoint.Y);
                    DialEnd = new System.Drawing.PointF((float)(Location.X + Size.Width), GSPoint.Y);
                    break;
            }
            // The area to refresh joins the previously refreshed rectangle with the new line,
            // widened by one pel on each side to cover the pen width, then clipped to Region.
            if (ds == null)
            {
                System.Drawing.RectangleF Rectangle = System.Drawing.RectangleF.Union(oldDialRectangle, new System.Drawing.RectangleF(DialStart.X - VisualBase.PelsWidth,
                    DialStart.Y - VisualBase.PelsWidth, DialEnd.X - DialStart.X + VisualBase.PelsWidth * 2, DialEnd.Y - DialStart.Y + VisualBase.PelsWidth * 2));
                Rectangle.Intersect(Region);
                // Only a non-empty area triggers a refresh, and it is remembered so the next move
                // also repaints where the line was drawn before.
                if (!Rectangle.IsEmpty)
                {
                    OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                        Rectangle, true, true, false));
                    oldDialRectangle = Rectangle;
                }
            }
            else
            {
                // Control bounds grown by one pel on each side; the line is painted only when both
                // ends fall inside, so a cursor beyond the ruler's extent draws nothing.
                System.Drawing.RectangleF backgroundRectangle = new System.Drawing.RectangleF((float)Location.X, (float)Location.Y, (float)Size.Width, (float)Size.Height);
                backgroundRectangle.Inflate(VisualBase.PelsWidth, VisualBase.PelsWidth);
                if (backgroundRectangle.Contains(DialStart) && backgroundRectangle.Contains(DialEnd))
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Red, VisualBase.PelsWidth), DialStart, DialEnd);
                }
            }
        }
        /// <summary>
        /// Area refreshed by the last ShowDial(null); excluded from serialization.
        /// </summary>
        [NonSerialized()]
        private System.Drawing.RectangleF oldDialRectangle;


        /// <summary>
        /// Top ruler: ticks grow upward from the bottom edge, the edge Adject places against the
        /// container's top, and labels sit centered at half the thickness.
        /// </summary>
        public void DrawTop(Forms.Drawing.DrawGraphics ds)
        {
            System.Drawing.RectangleF background = new System.Drawing.RectangleF((float)Location.X, (float)Location.Y,
                (float)Size.Width, (float)Size.Height);
            ds.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, background);
            // The lavender band starts at ZeroDialPoint.X offset by ValidDial.Start, runs the
            // span's length and fills the middle half of the thickness.
            float HL = ZeroDialPoint.X + ValidDial.Start;
            float HT = (float)Location.Y + (float)Size.Height * 0.25f;
            float HW = ValidDial.End - ValidDial.Start;
            float HH = (float)Size.Height * 0.5f;
            ds.Graphics.FillRectangle(System.Drawing.Brushes.Lavender, HL, HT, HW, HH);
            // VT is the baseline edge; minor ticks reach one sixth of the thickness, major ticks
            // one quarter, and labels are centered at one half.
            float VT = (float)Location.Y + (float)Size.Height;
            float VTT = VT - (float)Size.Height / 6f;
            float VH = VT - (float)Size.Height / 4f;
            float DLDT = VT - (float)Size.Height / 2f;
            float DL = ZeroDialPoint.X;
            float _Dial = 0;
            // The first loop walks right from the zero point to the right edge; the second starts
            // one step left of zero and walks to the left edge, so zero is drawn only once. _Dial
            // holds the distance from zero, which is also the label text.
            while (DL <= Location.X + Size.Width)
            {
                // IEEERemainder gives the signed distance to the nearest multiple of OneDial, so
                // anything within half a step counts as a major tick despite float drift. With
                // OneDial 10 and MinDial 2, dials 0 and 10 give 0 and are labelled, while 8 gives
                // -2 and stays minor.
                if (System.Math.Abs(System.Math.IEEERemainder(_Dial, OneDial)) < MinDial / 2)
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), DL, VT, DL, VH);
                    ds.Graphics.DrawString(_Dial.ToString(), Font, System.Drawing.Brushes.Black, DL, DLDT, FmtString);
                }
                else
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), DL, VT, DL, VTT);
                }
                // MinDial is recomputed on each read; it stays the same through a draw as long as
                // OneDial, Width and PelsWidth do not change.
                DL = DL + MinDial;
                _Dial = _Dial + MinDial;
            }
            DL = ZeroDialPoint.X - MinDial;
            _Dial = -MinDial;
            while (DL >= Location.X)
            {
                if (System.Math.Abs(System.Math.IEEERemainder(_Dial, OneDial)) < MinDial / 2)
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), DL, VT, DL, VH);
                    ds.Graphics.DrawString(_Dial.ToString(), Font, System.Drawing.Brushes.Black, DL, DLDT, FmtString);
                }
                else
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), DL, VT, DL, VTT);
                }
                DL = DL - MinDial;
                _Dial = _Dial - MinDial;
            }
            // The border goes on last so it sits over any ticks at the edges.
            ds.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.LightSkyBlue, VisualBase.PelsWidth),
                background.Left, background.Top, background.Width, background.Height);

        }

        /// <summary>
        /// Left ruler: the same scheme turned sideways, with ticks growing leftward from the right
        /// edge beside the container and positions taken from ZeroDialPoint.Y.
        /// </summary>
        public void DrawLeft(Forms.Drawing.DrawGraphics ds)
        {
            System.Drawing.RectangleF background = new System.Drawing.RectangleF((float)Location.X, (float)Location.Y,
                (float)Size.Width, (float)Size.Height);
            ds.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, background);
            float HL = (float)Location.X + (float)Size.Width * 0.25f;
            float HT = ZeroDialPoint.Y + ValidDial.Start;
            float HW = (float)Size.Width * 0.5f;
            float HH = ValidDial.End - ValidDial.Start;
            ds.Graphics.FillRectangle(System.Drawing.Brushes.Lavender, HL, HT, HW, HH);
            // Here VT is an x coordinate and tick lengths come from Size.Width, which is the
            // ruler's thickness in this orientation.
            float VT = (float)Location.X + (float)Size.Width;
            float VTT = VT - (float)Size.Width / 6f;
            float VH = VT - (float)Size.Width / 4f;
            float DLDT = VT - (float)Size.Width / 2f;
            float DL = ZeroDialPoint.Y;
            float _Dial = 0;
            // Walks down from zero to the bottom edge, then up from one step above zero to the top
            // edge.
            while (DL <= Location.Y + Size.Height)
            {
                if (System.Math.Abs(System.Math.IEEERemainder(_Dial, OneDial)) < MinDial / 2)
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), VT, DL, VH, DL);
                    ds.Graphics.DrawString(_Dial.ToString(), Font, System.Drawing.Brushes.Black, DLDT, DL, FmtString);
                }
                else
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), VT, DL, VTT, DL);
                }
                DL = DL + MinDial;
                _Dial = _Dial + MinDial;
            }
            DL = ZeroDialPoint.Y - MinDial;
            _Dial = -MinDial;
            while (DL >= Location.Y)
            {
                if (System.Math.Abs(System.Math.IEEERemainder(_Dial, OneDial)) < MinDial / 2)
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), VT, DL, VH, DL);
                    ds.Graphics.DrawString(_Dial.ToString(), Font, System.Drawing.Brushes.Black, DLDT, DL, FmtString);
                }
                else
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), VT, DL, VTT, DL);
                }
                DL = DL - MinDial;
                _Dial = _Dial - MinDial;
            }
            ds.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.LightSkyBlue, VisualBase.PelsWidth),
                background.Left, background.Top, background.Width, background.Height);

        }

        /// <summary>
        /// Bottom ruler: ticks hang down from the top edge, the edge next to the container, so
        /// offsets are added to VT instead of subtracted.
        /// </summary>
        public void DrawBottom(Forms.Drawing.DrawGraphics ds)
        {
            System.Drawing.RectangleF background = new System.Drawing.RectangleF((float)Location.X, (float)Location.Y,
                (float)Size.Width, (float)Size.Height);
            ds.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, background);
            float HL = ZeroDialPoint.X + ValidDial.Start;
            float HT = (float)Location.Y + (float)Size.Height * 0.25f;
            float HW = ValidDial.End - ValidDial.Start;
            float HH = (float)Size.Height * 0.5f;
            ds.Graphics.FillRectangle(System.Drawing.Brushes.Lavender, HL, HT, HW, HH);
            float VT = (float)Location.Y;
            float VTT = VT + (float)Size.Height / 6f;
            float VH = VT + (float)Size.Height / 4f;
            float DLDT = VT + (float)Size.Height / 2f;
            float DL = ZeroDialPoint.X;
            float _Dial = 0;
            while (DL <= Location.X + Size.Width)
            {
                if (System.Math.Abs(System.Math.IEEERemainder(_Dial, OneDial)) < MinDial / 2)
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), DL, VT, DL, VH);
                    ds.Graphics.DrawString(_Dial.ToString(), Font, System.Drawing.Brushes.Black, DL, DLDT, FmtString);
                }
                else
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), DL, VT, DL, VTT);
                }
                DL = DL + MinDial;
                _Dial = _Dial + MinDial;
            }
            DL = ZeroDialPoint.X - MinDial;
            _Dial = -MinDial;
            while (DL >= Location.X)
            {
                if (System.Math.Abs(System.Math.IEEERemainder(_Dial, OneDial)) < MinDial / 2)
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), DL, VT, DL, VH);
                    ds.Graphics.DrawString(_Dial.ToString(), Font, System.Drawing.Brushes.Black, DL, DLDT, FmtString);
                }
                else
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), DL, VT, DL, VTT);
                }
                DL = DL - MinDial;
                _Dial = _Dial - MinDial;
            }
            ds.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.LightSkyBlue, VisualBase.PelsWidth),
                background.Left, background.Top, background.Width, background.Height);

        }
        /// <summary>
        /// Right ruler: ticks grow rightward from the left edge next to the container, walking
        /// along Y as in DrawLeft.
        /// </summary>
        public void DrawRight(Forms.Drawing.DrawGraphics ds)
        {
            System.Drawing.RectangleF background = new System.Drawing.RectangleF((float)Location.X, (float)Location.Y,
                (float)Size.Width, (float)Size.Height);
            ds.Graphics.FillRectangle(System.Drawing.Brushes.AliceBlue, background);
            float HL = (float)Location.X + (float)Size.Width * 0.25f;
            float HT = ZeroDialPoint.Y + ValidDial.Start;
            float HW = (float)Size.Width * 0.5f;
            float HH = ValidDial.End - ValidDial.Start;
            ds.Graphics.FillRectangle(System.Drawing.Brushes.Lavender, HL, HT, HW, HH);
            float VT = (float)Location.X;
            float VTT = VT + (float)Size.Width / 6f;
            float VH = VT + (float)Size.Width / 4f;
            float DLDT = VT + (float)Size.Width / 2f;
            float DL = ZeroDialPoint.Y;
            float _Dial = 0;
            while (DL <= Location.Y + Size.Height)
            {
                if (System.Math.Abs(System.Math.IEEERemainder(_Dial, OneDial)) < MinDial / 2)
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), VT, DL, VH, DL);
                    ds.Graphics.DrawString(_Dial.ToString(), Font, System.Drawing.Brushes.Black, DLDT, DL, FmtString);
                }
                else
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), VT, DL, VTT, DL);
                }
                DL = DL + MinDial;
                _Dial = _Dial + MinDial;
            }
            DL = ZeroDialPoint.Y - MinDial;
            _Dial = -MinDial;
            while (DL >= Location.Y)
            {
                if (System.Math.Abs(System.Math.IEEERemainder(_Dial, OneDial)) < MinDial / 2)
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), VT, DL, VH, DL);
                    ds.Graphics.DrawString(_Dial.ToString(), Font, System.Drawing.Brushes.Black, DLDT, DL, FmtString);
                }
                else
                {
                    ds.Graphics.DrawLine(new System.Drawing.Pen(System.Drawing.Color.Black, VisualBase.PelsWidth), VT, DL, VTT, DL);
                }
                DL = DL - MinDial;
                _Dial = _Dial - MinDial;
            }
            ds.Graphics.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.LightSkyBlue, VisualBase.PelsWidth),
                background.Left, background.Top, background.Width, background.Height);

        }
        #endregion
        #region "Property"
        /// <summary>
        /// Attaches the size handler to the current container, then resizes, copies the container's
        /// matching dimension into Width, places the ruler and repaints; Adject and
        /// Container_SizeChanged do nothing without a container.
        /// </summary>
        protected override void OnContainerChanged(ObjectReplaceEventArgs<VisualContainer> e)
        {
            if (Container != null)
            {
                Container.SizeChanged += Container_SizeChanged;
            }
            base.OnContainerChanged(e);
            CalculateSize();
            Container_SizeChanged(this, e);
            Adject(CoveredType.No, CoveredType.No, default(System.Drawing.PointF));
            OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                GetVisualUpdateRegion(), true, true, false));
        }

        /// <summary>
        /// Re-places the ruler with no covering information and repaints it.
        /// </summary>
        private void Container_InnerLocationChanged(object sender, EventArgs e)
        {
            Adject(CoveredType.No, CoveredType.No, default(System.Drawing.PointF));
            OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                GetVisualUpdateRegion(), true, true, false));
        }
        /// <summary>
        /// Copies the container's dimension along the ruler axis into Width: its width for top and
        /// bottom rulers, its height for side rulers. The Width setter resizes and repaints only
        /// when the value differs.
        /// </summary>
        private void Container_SizeChanged(object sender, EventArgs e)
        {
            if (Container == null)
                return;
            switch (Locality)
            {
                case Forms.Drawing.LocalityStyles.AboveTop:
                    Width = (float)Container.Size.Width;
                    break;
                case Forms.Drawing.LocalityStyles.BelowBottom:
                    Width = (float)Container.Size.Width;
                    break;
                case Forms.Drawing.LocalityStyles.LeftLeft:
                    Width = (float)Container.Size.Height;
                    break;
                case Forms.Drawing.LocalityStyles.RightRight:
                    Width = (float)Container.Size.Height;
                    break;
                default:
                    Width = (float)Container.Size.Width;
                    break;
            }
            OnVisualUpdate(null);
        }

        /// <summary>
        /// Re-places the ruler using the covering types from the event, with Page00 supplying the
        /// coordinate used when a side is covered.
        /// </summary>
        private void Container_Covered(object sender, CoveredEventArgs e)
        {
            Adject(e.HorizontalType, e.VerticalType, e.Page00);
            OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                GetVisualUpdateRegion(), true, true, false));
        }
        /// <summary>
        /// Thickness across the ruler, default 7. A change resizes and then re-places, since the
        /// font size and the offset from the container both depend on it.
        /// </summary>
        private float _Height = 7;
        public float Height
        {
            get
            {
                return _Height;
            }
            set
            {
                if (_Height == value)
                    return;
                _Height = value;
                CalculateSize();
                Adject(CoveredType.No, CoveredType.No, default(System.Drawing.PointF));
                OnVisualUpdate(
                    new Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()
                        , true, true, false));
            }
        }

        /// <summary>
        /// Ruler length along its axis, excluding the blank space at both ends; default 100. Its
        /// setter skips Adject because placement does not depend on it.
        /// </summary>
        private float _Width = 100;
        public float Width
        {
            get
            {
                return _Width;
            }
            set
            {
                if (_Width == value)
                    return;
                _Width = value;
                CalculateSize();
                OnVisualUpdate(
                    new Forms.Drawing.RegionRefreshEventArgs(this, GetVisualUpdateRegion()
                        , true, true, false));
            }
        }
        /// <summary>
        /// The control is the length plus BlankSpace at both ends by the thickness, swapped for
        /// side rulers: Width 100 and Height 7 give 110 by 7 for a top ruler and 7 by 110 for a
        /// left one.
        /// </summary>
        private void CalculateSize()
        {
            switch (Locality)
            {
                case Forms.Drawing.LocalityStyles.AboveTop:
                    Size = new Measurement.LengthSize(_Width + 2 * BlankSpace, Height);
                    break;
                case Forms.Drawing.LocalityStyles.BelowBottom:
                    Size = new Measurement.LengthSize(_Width + 2 * BlankSpace, Height);
                    break;
                case Forms.Drawing.LocalityStyles.LeftLeft:
                    Size = new Measurement.LengthSize(Height, _Width + 2 * BlankSpace);
                    break;
                case Forms.Drawing.LocalityStyles.RightRight:
                    Size = new Measurement.LengthSize(Height, _Width + 2 * BlankSpace);
                    break;
                default:
                    Size = new Measurement.LengthSize(_Width + 2 * BlankSpace, Height);
                    break;
            }
        }
        /// <summary>
        /// Padding at each end of the ruler; CalculateSize adds it twice and Adject shifts the
        /// ruler back by it.
        /// </summary>
        private static float BlankSpace
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Without a container nothing changes, the font included. The label font is 0.4 of the
        /// thickness in millimetres, so Height 7 gives 2.8 mm text.
        /// </summary>
        public void Adject(CoveredType h_type, CoveredType v_type, System.Drawing.PointF page00)
        {
            if (Container == null)
            {
                return;
            }
            Font = new System.Drawing.Font("Times New Roman", Height * 0.4f, System.Drawing.GraphicsUnit.Millimeter);
            switch (Locality)
            {
                case Forms.Drawing.LocalityStyles.AboveTop:
                    // A top ruler keeps its location when fully covered, pins its Y to page00.Y
                    // when the top is covered, and otherwise sits directly above the container; X
                    // starts BlankSpace before the container's left edge to match the padding.
                    switch (v_type)
                    {
                        case CoveredType.All:
                            break;
                        case CoveredType.Top:
                            Location = new Measurement.LengthPoint(Container.Location.X - BlankSpace,
                                page00.Y);
                            break;
                        default:
                            Location = new Measurement.LengthPoint(Container.Location.X - BlankSpace,
                                Container.Location.Y - Height);
                            break;
                    }
                    break;
                // Bottom and right rulers ignore the covering types and sit flush against the
                // container's bottom or right edge.
                case Forms.Drawing.LocalityStyles.BelowBottom:
                    Location = new Measurement.LengthPoint(Container.Location.X - BlankSpace,
                        Container.Location.Y + Container.Size.Height);
                    break;
                case Forms.Drawing.LocalityStyles.LeftLeft:
                    // A left ruler mirrors the top case, using h_type and page00.X.
                    switch (h_type)
                    {
                        case CoveredType.All:
                            break;
                        case CoveredType.Left:
                            Location = new Measurement.LengthPoint(page00.X,
                                Container.Location.Y - BlankSpace);
                            break;
                        default:
                            Location = new Measurement.LengthPoint(Container.Location.X - Height,
                                Container.Location.Y - BlankSpace);
                            break;
                    }
                    break;
                case Forms.Drawing.LocalityStyles.RightRight:
                    Location = new Measurement.LengthPoint(Container.Location.X + Container.Size.Width,
                        Container.Location.Y - BlankSpace);
                    break;
                default:
                    Location = new Measurement.LengthPoint(Container.Location.X - BlankSpace,
                        Container.Location.Y + Container.Size.Height);
                    break;
            }

        }

        /// <summary>
        /// A change of side swaps the axes, so the size is recomputed first, Width then picks up
        /// the container's other dimension, and the ruler is re-placed before the base handler
        /// runs.
        /// </summary>
        protected override void OnLocalityChanged(EventArgs e)
        {
            CalculateSize();
            Container_SizeChanged(this, e);
            Adject(CoveredType.No, CoveredType.No, default(System.Drawing.PointF));
            base.OnLocalityChanged(e);
        }
        private System.Drawing.PointF _ZeroDialPoint;
        /// <summary>
        /// 0刻度的点在控件中的位置
        /// </summary>
        public System.Drawing.PointF ZeroDialPoint
        {
            get
            {
                return _ZeroDialPoint;
            }
            // Every assignment repaints the whole control, even when the point is unchanged.
            set
            {
                _ZeroDialPoint = value;
                OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this,
                    GetVisualUpdateRegion(), true, true, false));
            }
        }
        #endregion
    }
}
