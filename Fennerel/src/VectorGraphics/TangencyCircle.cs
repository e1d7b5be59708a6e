namespace Fennerel.VectorGraphics
{
    public static class TangencyCircle
    {
        /// <summary>
        /// The arc of radius radii that rounds the corner between the sections vertex-dot0 and
        /// vertex-dot1: its circle touches both sections inside the corner, EndDot on vertex-dot0
        /// and StartDot on vertex-dot1. Taken from StartDot in the direction of growing angle it
        /// is the short arc when the turn from dot0 to dot1 seen from the vertex
        /// (Vector2D.ComputeAngle) is below π, as DrawGraphics orders its arguments. Null when
        /// the radius is not positive, the sections are empty or in one line, or a touching
        /// point would fall beyond the end of its section.
        /// </summary>
        public static Arc TwoSectionCircle(Dot2D dot0, Dot2D vertex, Dot2D dot1, double radii)
        {
            Vector2D side0 = dot0 - vertex;
            Vector2D side1 = dot1 - vertex;
            double length0 = side0.Length;
            double length1 = side1.Length;
            if (!(radii > 0) || length0 == 0 || length1 == 0)
            {
                return null;
            }
            double cos = (side0 ^ side1) / (length0 * length1);
            double half = System.Math.Acos(System.Math.Max(-1, System.Math.Min(1, cos))) / 2;
            if (half <= 0 || half >= System.Math.PI / 2)
            {
                return null;
            }
            // The touching points lie radii / tan(half) from the vertex, the centre
            // radii / sin(half) along the bisector.
            // A touching point exactly at the end of a section counts as on it; 1e-9 of its
            // length absorbs the rounding of tan (10 / tan(π/4) comes out above 10).
            double touch = radii / System.Math.Tan(half);
            if (touch > length0 * (1 + 1e-9) || touch > length1 * (1 + 1e-9))
            {
                return null;
            }
            Vector2D bisector = side0 / length0 + side1 / length1;
            bisector.Length = radii / System.Math.Sin(half);
            return new Arc(vertex + bisector, radii, vertex + side1 * (touch / length1), vertex + side0 * (touch / length0));
        }
    }
}
