/*
 * Wraps a GDI+ Graphics to draw rounded polygons and polylines, text with extra character spacing,
 * and XOR rubber-band frames and lines. MoveGraphicsOrigin, RotateGraphics, ScaleGraphics and
 * ResetGraphics change the Graphics world transform and the GraphicsOrigin, GraphicsAngle and
 * GraphicsScale values together, so those values track the transform only while every change goes
 * through these methods. Save and Load pass the values and a GDI+ state to DrawGraphicsState and
 * back. The rounded outlines are built as GraphicsPaths from TangencyCircle arcs and then filled
 * and stroked on the wrapped Graphics. Reversible drawing needs the Control given to the second
 * constructor; the float overloads map world coordinates to device pixels through
 * GraphicsTransform and hand over to the integer overloads.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Fennerel.VectorGraphics;

namespace Fennerel.Forms.Drawing
{
    public class DrawGraphics {
        private System.Drawing.Graphics _Graphics;
        /// <summary>
        /// Only stored, exposed and carried through Save and Load; none of the drawing methods here
        /// position or clip by it.
        /// </summary>
        private System.Drawing.RectangleF _DrawRectangle;

        /// <summary>
        /// Running record of the transform calls made through this class, never read back from the
        /// Graphics, so a transform set on Graphics directly leaves these unchanged.
        /// </summary>
        private System.Drawing.PointF _GraphicsOrigin;
        private float _GraphicsAngle;
        private SizeF _GraphicsScale = new SizeF(1, 1);

        /// <summary>
        /// Set only by the second constructor; while it is null the integer reversible-drawing
        /// overloads draw nothing.
        /// </summary>
        private System.Windows.Forms.Control _GraphicsControl;

        private DrawTarget _DrawTarget;
        private string _Command;
        private DrawForm _DrawForm;
        private int _CurPage = 1;

        public DrawGraphics(Graphics graphics,RectangleF rect) {
            _Graphics = graphics;
            _DrawRectangle = rect;
        }

        public DrawGraphics(Graphics graphics, RectangleF rect,Control control) {
            _Graphics = graphics;
            _DrawRectangle = rect;
            _GraphicsControl = control;
        }

        public DrawGraphics(Graphics graphics, RectangleF rect, int page) {
            _Graphics = graphics;
            _DrawRectangle = rect;
            CurPage = page;
        }

        public System.Drawing.Graphics Graphics {get {return _Graphics;}}
        public System.Drawing.RectangleF DrawRectangle {
            get { return _DrawRectangle; }
            set { _DrawRectangle = value; }
        }

        public PointF GraphicsOrigin {
            get { return _GraphicsOrigin; }
            set { _GraphicsOrigin = value; }
        }
        
        public float GraphicsAngle {
            get { return _GraphicsAngle; }
            set { _GraphicsAngle = value; }
        }

        public System.Drawing.SizeF GraphicsScale {
            get { return _GraphicsScale; }
            set { _GraphicsScale = value; }
        }

        /// <summary>
        /// TranslateTransform prepends by default, so the offset is applied in the current rotated
        /// and scaled coordinates, while GraphicsOrigin only sums the raw offsets: moves of (10,0)
        /// then (5,5) give (15,5) whatever the angle or scale.
        /// </summary>
        public void MoveGraphicsOrigin(PointF point) {
            if (Graphics != null) {
                Graphics.TranslateTransform(point.X, point.Y);
                GraphicsOrigin = new PointF(GraphicsOrigin.X + point.X, GraphicsOrigin.Y + point.Y);
            }
        }

        /// <summary>
        /// The tracked angle is kept modulo 360 but C# % keeps the dividend's sign: 350 then +20
        /// gives 10, while -30 stays -30, so it lies strictly between -360 and 360. The Graphics is
        /// rotated by the raw angle.
        /// </summary>
        public void RotateGraphics(float angle) {
            if (Graphics != null) {
                GraphicsAngle += angle;
                GraphicsAngle %= 360f;
                Graphics.RotateTransform(angle);
            }
        }

        /// <summary>
        /// Factors multiply per axis: starting at (1,1), a call with (2,0.5) gives (2,0.5), and a
        /// further (2,2) gives (4,1).
        /// </summary>
        public void ScaleGraphics(SizeF size) {
            if (Graphics != null) {
                GraphicsScale = new SizeF(GraphicsScale.Width * size.Width, GraphicsScale.Height * size.Height);
                Graphics.ScaleTransform(size.Width, size.Height);
            }
        }

        /// <summary>
        /// Clears only the world transform; PageUnit and PageScale stay, and GraphicsTransform
        /// still applies them between world and device.
        /// </summary>
        public void ResetGraphics() {
            if (Graphics != null) {
                Graphics.ResetTransform();
                GraphicsAngle = 0;
                GraphicsOrigin = new PointF(0, 0);
                GraphicsScale = new SizeF(1, 1);
            }
        }

        public DrawGraphicsState Save() {
            return new DrawGraphicsState(this);
        }

        /// <summary>
        /// GDI+ Restore also drops every state saved after the one restored, so nested snapshots
        /// have to be loaded innermost first.
        /// </summary>
        public void Load(DrawGraphicsState dss) {
            dss.Out(this);
        }

        #region   操作矩形和线路
        public System.Windows.Forms.Control GraphicsControl { get { return _GraphicsControl; } }

        /// <summary>
        /// Frame in client pixels of GraphicsControl. A frame dragged up or left arrives with a
        /// negative size and is normalised: X=50, Width=-20 becomes X=30, Width=20. It is then
        /// clipped to the client area and moved to screen coordinates, which ControlPaint works in;
        /// the drawing inverts colours, so drawing the same frame again erases it.
        /// </summary>
        public void DrawReversibleFrame(System.Drawing.Rectangle rect, System.Drawing.Color color, FrameStyle style) {
            if (GraphicsControl != null) {
                if (rect.Width < 0) {
                    rect.X += rect.Width;
                    rect.Width = -rect.Width;
                }
                if (rect.Height < 0) {
                    rect.Y += rect.Height;
                    rect.Height = -rect.Height;
                }
                rect.Intersect(GraphicsControl.ClientRectangle);
                ControlPaint.DrawReversibleFrame(GraphicsControl.RectangleToScreen(rect), color, style);
            }
        }

        /// <summary>
        /// Each coordinate is clamped into 0..ClientSize on its own, so with a 200x100 client the
        /// point (-5,300) becomes (0,100). The points then become screen points; drawing the same
        /// line twice removes it.
        /// </summary>
        public void DrawReversibleLine(Point start, Point end, Color color) {
            if (GraphicsControl != null) {
                int startX = start.X, startY = start.Y, endX = end.X, endY = end.Y;
                if (startX < 0) startX = 0;
                if (startY < 0) startY = 0;
                if (endX < 0) endX = 0;
                if (endY < 0) endY = 0;
                if (startX > GraphicsControl.ClientSize.Width) startX = GraphicsControl.ClientSize.Width;
                if (startY > GraphicsControl.ClientSize.Height) startY = GraphicsControl.ClientSize.Height;
                if (endX > GraphicsControl.ClientSize.Width) endX = GraphicsControl.ClientSize.Width;
                if (endY > GraphicsControl.ClientSize.Height) endY = GraphicsControl.ClientSize.Height;
                Point startPoint = GraphicsControl.PointToScreen(new Point(startX,startY));
                Point endPoint = GraphicsControl.PointToScreen(new Point(endX,endY));
                ControlPaint.DrawReversibleLine(startPoint,endPoint,color);
            }
        }

        /// <summary>
        /// Location goes from world to device through the full world transform, but width and
        /// height go from page to device, so only PageUnit and PageScale act on them, not world
        /// rotation or scale. Results are truncated toward zero, 12.9 becoming 12, before the
        /// integer overload normalises and clips.
        /// </summary>
        public void DrawReversibleFrame(RectangleF rect, System.Drawing.Color color, FrameStyle style) {
            PointF[] pa1 = new PointF[] { rect.Location };
            PointF[] pa2 = new PointF[] { new PointF(rect.Width, rect.Height) };
            GraphicsTransform.TransformPoints(Graphics, CoordinateSpace.Device, CoordinateSpace.World, pa1);
            GraphicsTransform.TransformPoints(Graphics, CoordinateSpace.Device, CoordinateSpace.Page, pa2);
            System.Drawing.Rectangle rc = new System.Drawing.Rectangle((int)pa1[0].X, (int)pa1[0].Y, (int)pa2[0].X, (int)pa2[0].Y);
            DrawReversibleFrame(rc, color, style);
        }

        /// <summary>
        /// Both ends pass through the full world transform and are truncated to whole pixels before
        /// the integer overload clamps them to the client area.
        /// </summary>
        public void DrawReversibleLine(PointF start, PointF end, System.Drawing.Color color) {
            PointF[] pa = new PointF[] { start,end };
            GraphicsTransform.TransformPoints(Graphics, CoordinateSpace.Device, CoordinateSpace.World, pa);
            start = pa[0];
            end = pa[1];
            DrawReversibleLine(new Point((int)start.X, (int)start.Y), new Point((int)end.X, (int)end.Y), color);
        }
        #endregion


        #region   描画対象
        public DrawTarget DrawTarget {
            get { return _DrawTarget; }
            set { _DrawTarget = value; }
        }

        public string Command {
            get { return _Command; }
            set { _Command = value; }
        }

        public DrawForm DrawForm {
            get { return _DrawForm; }
            set { _DrawForm = value; }
        }

        public int CurPage {
            get { return _CurPage; }
            set { _CurPage = value; }
        }
        #endregion


        #region   描画型
        /// <summary>
        /// Fewer than three points draw nothing; a null array throws on Length. The outline is
        /// closed back to the first point, filled first when brush is not null and then stroked, so
        /// the pen lies over the fill.
        /// </summary>
        public void DrawPolygon(Pen pen, Brush brush, PointF[] points) {
            //computation
            if (points.Length <= 2) {
                return;
            }
            GraphicsPath handler = new GraphicsPath();
            //获得轨迹
            handler.AddLines(points);
            handler.CloseFigure();
            if (brush != null) {
                Graphics.FillPath(brush, handler);
            }
            Graphics.DrawPath(pen, handler);
        }

        /// <summary>
        /// Same fill-then-stroke order as DrawPolygon on the outline from GetRoundPolygonPath,
        /// which is null for fewer than three points.
        /// </summary>
        public void DrawRoundPolygon(Pen pen, Brush brush, PointF[] points, double radii) {
            //computation
            GraphicsPath handler = GetRoundPolygonPath(points, radii);
            if (handler == null) {
                return;
            }
            if (brush != null) {
                Graphics.FillPath(brush, handler);
            }
            Graphics.DrawPath(pen, handler);
        }

        public void DrawRoundPolygon(Pen pen, Brush brush, PointF[] points, double radii,System.Drawing.Drawing2D.FillMode mode) {
            //computation
            GraphicsPath handler = GetRoundPolygonPath(points, radii);
            if (handler == null) {
                return;
            }
            // With Alternate, areas a self-crossing outline covers twice stay unfilled; with
            // Winding they are filled.
            handler.FillMode = mode;
            if (brush != null) {
                Graphics.FillPath(brush, handler);
            }
            Graphics.DrawPath(pen, handler);
        }

        /// <summary>
        /// Replaces each corner by an arc of radii in two passes. The first asks TangencyCircle for
        /// an arc at each corner between its two neighbours and keeps that arc's two end dots in
        /// cutDot, or the corner itself when no arc comes back. The second asks again with each
        /// neighbour replaced by a midpoint of cut dots and adds the arc; GraphicsPath joins
        /// consecutive arcs with straight lines, and CloseFigure adds the side from the last corner
        /// back to the first.
        /// </summary>
        public static GraphicsPath GetRoundPolygonPath(PointF[] points, double radii) {
            if (points.Length <= 2) {
                return null;
            }
            //computation variable
            GraphicsPath graphHandler = new GraphicsPath();
            double startAngle = 0;
            double sweepAngle = 0;
            // cutDot[i,0] is the end paired with the previous corner and cutDot[i,1] with the
            // next, as the second pass reads them; the two branches below store StartDot and
            // EndDot in opposite slots to keep this.
            Dot2D[,] cutDot = new Dot2D[points.Length, 2];
            //get cut dots
            for (int num = 0; num <= points.Length - 1; num++) {
                Dot2D partPoint = new Dot2D(points[num]);
                // Adding points.Length before % keeps the index non-negative: with 5 points,
                // corner 0 takes (5+0-1)%5 = 4, the last point.
                Dot2D prevPoint = new Dot2D(points[(points.Length + num - 1) % points.Length]);
                Dot2D nextPoint = new Dot2D(points[(num + 1) % points.Length]);
                Vector2D prevVector = prevPoint - partPoint;
                Vector2D nextVector = nextPoint - partPoint;
                // Which branch runs depends on whether this angle is at most π; the other branch
                // passes the neighbours to TwoSectionCircle in reverse order.
                sweepAngle = prevVector.ComputeAngle(nextVector);
                Arc arc;
                if (sweepAngle <= System.Math.PI) {
                    arc = TangencyCircle.TwoSectionCircle(prevPoint, partPoint, nextPoint, radii);
                    if (arc == null) {
                        cutDot[num, 1] = partPoint;
                        cutDot[num, 0] = partPoint;
                    }
                    else {
                        cutDot[num, 1] = arc.StartDot;
                        cutDot[num, 0] = arc.EndDot;
                    }
                }
                else {
                    arc = TangencyCircle.TwoSectionCircle(nextPoint, partPoint, prevPoint, radii);
                    if (arc == null) {
                        cutDot[num, 1] = partPoint;
                        cutDot[num, 0] = partPoint;
                    }
                    else {
                        cutDot[num, 0] = arc.StartDot;
                        cutDot[num, 1] = arc.EndDot;
                    }
                }
            }
            //draw circle
            for (int num = 0; num <= points.Length - 1; num++) {
                Arc drawArc = null;
                Dot2D partPoint = new Dot2D(points[num]);
                Dot2D prevPoint = new Dot2D(points[(points.Length + num - 1) % points.Length]);
                Dot2D nextPoint = new Dot2D(points[(num + 1) % points.Length]);
                Vector2D prevVector = prevPoint - partPoint;
                Vector2D nextVector = nextPoint - partPoint;
                sweepAngle = prevVector.ComputeAngle(nextVector);
                if (sweepAngle < System.Math.PI) {
                    // Each neighbour becomes the midpoint 0.5*a+0.5*b between this corner's cut
                    // dot and the facing one of that neighbour, e.g. (0,0) and (10,4) give (5,2).
                    drawArc = TangencyCircle.TwoSectionCircle(0.5 * cutDot[(points.Length + num - 1) % points.Length, 1] + 0.5 * cutDot[num, 0],
                                                              partPoint,
                                                              0.5 * cutDot[num, 1] + 0.5 * cutDot[(num + 1) % points.Length, 0],
                                                              radii);
                    if (drawArc != null) {
                        // Angles are in radians around the arc origin. The sweep sign is forced by
                        // the sign of radii, shifting a full turn: angles 1.0 and 0.5 give 0.5,
                        // which with radii > 0 becomes 0.5-2π ≈ -5.78.
                        startAngle = (drawArc.EndDot - drawArc.Origin).Angle;
                        sweepAngle = (drawArc.StartDot - drawArc.Origin).Angle - (drawArc.EndDot - drawArc.Origin).Angle;
                        if (radii > 0 && sweepAngle > 0) {
                            sweepAngle -= 2 * System.Math.PI;
                        }
                        else if (radii < 0 && sweepAngle < 0) {
                            sweepAngle += 2 * System.Math.PI;
                        }
                    }
                }
                else {
                    // Mirror of the branch above: the sweep runs from StartDot to EndDot and radii
                    // > 0 forces it positive.
                    drawArc = TangencyCircle.TwoSectionCircle(0.5 * cutDot[num, 1] + 0.5 * cutDot[(num + 1) % points.Length, 0],
                            partPoint,
                            0.5 * cutDot[(points.Length + num - 1) % points.Length, 1] + 0.5 * cutDot[num, 0],
                            radii);
                    if (drawArc != null) {
                        startAngle = (drawArc.StartDot - drawArc.Origin).Angle;
                        sweepAngle = (drawArc.EndDot - drawArc.Origin).Angle - (drawArc.StartDot - drawArc.Origin).Angle;
                        if (radii > 0 && sweepAngle < 0) {
                            sweepAngle += 2 * System.Math.PI;
                        }
                        else if (radii < 0 && sweepAngle > 0) {
                            sweepAngle -= 2 * System.Math.PI;
                        }
                    }
                }
                // AddArc takes the circle's bounding square, Origin±Radii, and degrees, so π/2
                // becomes 90. With no arc, a zero-length line keeps the corner itself in the
                // outline.
                if (drawArc != null) {
                    graphHandler.AddArc((float)(drawArc.Origin.X - drawArc.Radii),
                                        (float)(drawArc.Origin.Y - drawArc.Radii),
                                        (float)(2 * drawArc.Radii),
                                        (float)(2 * drawArc.Radii),
                                        (float)(startAngle * 180 / System.Math.PI),
                                        (float)(sweepAngle * 180 / System.Math.PI));
                }
                else {
                    graphHandler.AddLine(points[num], points[num]);
                }
            }
            //CloserFigure
            graphHandler.CloseFigure();
            return graphHandler;
        }

        /// <summary>
        /// Open variant of GetRoundPolygonPath: the first and last points keep no arc, their cut
        /// dots being the points themselves, and only corners 1 to Length-2 are rounded, so the
        /// modulo indices never wrap. Zero-length lines on both end points let GraphicsPath's
        /// straight joins reach them, and no CloseFigure follows, leaving the figure open.
        /// </summary>
        public static GraphicsPath GetRoundPolylinePath(PointF[] points, double radii) {
            if (points.Length <= 2) {
                return null;
            }
            //computation variable
            GraphicsPath graphHandler = new GraphicsPath();
            double startAngle = 0;
            double sweepAngle = 0;
            Dot2D[,] cutDot = new Dot2D[points.Length, 2];
            //get cut dots
            cutDot[0, 0] = new Dot2D(points[0]);
            cutDot[0, 1] = new Dot2D(points[0]);
            for (int num = 1; num <= points.Length - 2; num++) {
                Dot2D partPoint = new Dot2D(points[num]);
                Dot2D prevPoint = new Dot2D(points[(points.Length + num - 1) % points.Length]);
                Dot2D nextPoint = new Dot2D(points[(num + 1) % points.Length]);
                Vector2D prevVector = prevPoint - partPoint;
                Vector2D nextVector = nextPoint - partPoint;
                sweepAngle = prevVector.ComputeAngle(nextVector);
                Arc arc;
                if (sweepAngle <= System.Math.PI) {
                    arc = TangencyCircle.TwoSectionCircle(prevPoint, partPoint, nextPoint, radii);
                    if (arc == null) {
                        cutDot[num, 1] = partPoint;
                        cutDot[num, 0] = partPoint;
                    }
                    else {
                        cutDot[num, 1] = arc.StartDot;
                        cutDot[num, 0] = arc.EndDot;
                    }
                }
                else {
                    arc = TangencyCircle.TwoSectionCircle(nextPoint, partPoint, prevPoint, radii);
                    if (arc == null) {
                        cutDot[num, 1] = partPoint;
                        cutDot[num, 0] = partPoint;
                    }
                    else {
                        cutDot[num, 0] = arc.StartDot;
                        cutDot[num, 1] = arc.EndDot;
                    }
                }
            }
            cutDot[points.Length - 1, 0] = new Dot2D(points[points.Length - 1]);
            cutDot[points.Length - 1, 1] = new Dot2D(points[points.Length - 1]);
            //draw circle
            graphHandler.AddLine(points[0], points[0]);
            for (int num = 1; num <= points.Length - 2; num++) {
                Arc drawArc;
                Dot2D partPoint = new Dot2D(points[num]);
                Dot2D prevPoint = new Dot2D(points[(points.Length + num - 1) % points.Length]);
                Dot2D nextPoint = new Dot2D(points[(num + 1) % points.Length]);
                Vector2D prevVector = prevPoint - partPoint;
                Vector2D nextVector = nextPoint - partPoint;
                sweepAngle = prevVector.ComputeAngle(nextVector);
                if (sweepAngle <= System.Math.PI) {
                    drawArc = TangencyCircle.TwoSectionCircle(0.5 * cutDot[(points.Length + num - 1) % points.Length, 1] + 0.5 * cutDot[num, 0],
                                                              partPoint,
                                                              0.5 * cutDot[num, 1] + 0.5 * cutDot[(num + 1) % points.Length, 0],
                                                              radii);
                    if (drawArc != null) {
                        startAngle = (drawArc.EndDot - drawArc.Origin).Angle;
                        sweepAngle = (drawArc.StartDot - drawArc.Origin).Angle - (drawArc.EndDot - drawArc.Origin).Angle;
                        if (radii > 0 && sweepAngle > 0) {
                            sweepAngle -= 2 * System.Math.PI;
                        }
                        else if (radii < 0 && sweepAngle < 0) {
                            sweepAngle += 2 * System.Math.PI;
                        }
                    }
                }
                else {
                    drawArc = TangencyCircle.TwoSectionCircle(0.5 * cutDot[num, 1] + 0.5 * cutDot[(num + 1) % points.Length, 0],
                            partPoint,
                            0.5 * cutDot[(points.Length + num - 1) % points.Length, 1] + 0.5 * cutDot[num, 0],
                            radii);
                    if (drawArc != null) {
                        startAngle = (drawArc.StartDot - drawArc.Origin).Angle;
                        sweepAngle = (drawArc.EndDot - drawArc.Origin).Angle - (drawArc.StartDot - drawArc.Origin).Angle;
                        if (radii > 0 && sweepAngle < 0) {
                            sweepAngle += 2 * System.Math.PI;
                        }
                        else if (radii < 0 && sweepAngle > 0) {
                            sweepAngle -= 2 * System.Math.PI;
                        }
                    }
                }
                if (drawArc != null) {
                    graphHandler.AddArc((float)(drawArc.Origin.X - drawArc.Radii),
                                        (float)(drawArc.Origin.Y - drawArc.Radii),
                                        (float)(2 * drawArc.Radii),
                                        (float)(2 * drawArc.Radii),
                                        (float)(startAngle * 180 / System.Math.PI),
                                        (float)(sweepAngle * 180 / System.Math.PI));
                }
                else {
                    graphHandler.AddLine(points[num], points[num]);
                }
            }
            graphHandler.AddLine(points[points.Length - 1], points[points.Length - 1]);
            return graphHandler;
        }

        public void DrawRoundPolyline(Pen pen, PointF[] points, double radii) {
            GraphicsPath handler = GetRoundPolylinePath(points, radii);
            if (handler == null) {
                return;
            }
            Graphics.DrawPath(pen, handler);
        }

        /// <summary>
        /// Draws one character at a time so spacing can be added between characters, all on the
        /// same y. Placement is chosen from format.LineAlignment and passed on only as Alignment of
        /// a new StringFormat; other settings of format are not used. Near starts at x and steps
        /// right by each measured character width plus spacing; empty text draws nothing.
        /// </summary>
        public void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format, float spacing) {
            StringFormat strStyle = new StringFormat();
            switch (format.LineAlignment) {
                case StringAlignment.Center:
                    strStyle.Alignment = StringAlignment.Center;
                    // x first moves left by half the whole line, measured text plus spacing per
                    // gap: "AB" 20 wide with spacing 2 gives (20+2)*0.5 = 11. Each character is
                    // then centred on its own x.
                    x -= (GraphicsTransform.MeasureString(Graphics, text, font).Width + spacing * (text.Length - 1)) * 0.5f;
                    for (int num = 0; num <= text.Length - 1; num++) {
                        GraphicsTransform.DrawString(Graphics, text.Substring(num, 1), font, brush, x, y, strStyle);
                        x = x + GraphicsTransform.MeasureString(Graphics, text.Substring(num, 1), font).Width + spacing;
                    }
                    break;
                case StringAlignment.Far:
                    // Each character is placed with its far edge at x and x then steps left, so
                    // the first character ends up rightmost and the rest follow to its left.
                    strStyle.Alignment = StringAlignment.Far;
                    for (int num = 0; num <= text.Length - 1; num++) {
                        GraphicsTransform.DrawString(Graphics, text.Substring(num, 1), font, brush, x, y, strStyle);
                        x = x - GraphicsTransform.MeasureString(Graphics, text.Substring(num, 1), font).Width - spacing;
                    }
                    break;
                case StringAlignment.Near:
                    strStyle.Alignment = StringAlignment.Near;
                    for (int num = 0; num <= text.Length - 1; num++) {
                        GraphicsTransform.DrawString(Graphics, text.Substring(num, 1), font, brush, x, y, strStyle);
                        x = x + GraphicsTransform.MeasureString(Graphics, text.Substring(num, 1), font).Width + spacing;
                    }
                    break;
            }
        }
        #endregion
    }
}
