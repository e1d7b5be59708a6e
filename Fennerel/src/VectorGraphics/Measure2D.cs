namespace Fennerel.VectorGraphics
{
    public static class Measure2D
    {
        public static Distance DotToDot(Dot2D dot0, Dot2D dot1)
        {
            return new Distance((dot1 - dot0).Length, DistanceType.DotToDot, 0, -1);
        }

        /// <summary>
        /// The vector from the line through lineDot along lineVector straight to dot (from the
        /// foot of the perpendicular to the dot).
        /// </summary>
        public static Vector2D DotToDotVector(Dot2D dot, Dot2D lineDot, Vector2D lineVector)
        {
            Vector2D d = dot - lineDot;
            return d - ((d ^ lineVector) / (lineVector ^ lineVector)) * lineVector;
        }

        public static SectionIntersectInfo DotToSection(Dot2D dot, Section section)
        {
            return new SectionIntersectInfo((dot - Nearest(dot, section.StartDot, section.EndDot)).Length);
        }

        /// <summary>
        /// The distance from dot to the nearest side of the parallelogram, numbered as in
        /// Parallelogram. When the nearest point is a corner, DistanceType is DotToDot and
        /// SecondDotNumber names it; SecondSideNumber always names the nearest side (the first
        /// in number order on a tie).
        /// </summary>
        public static Distance DotToBorderParallelogram(Dot2D dot, Parallelogram parallelogram)
        {
            Dot2D[] corners = { parallelogram.Origin, parallelogram.DotOne, parallelogram.DotTwo, parallelogram.DotThree };
            int[,] sides = { { 0, 1 }, { 0, 2 }, { 2, 3 }, { 1, 3 } };
            Distance result = null;
            for (int side = 0; side < 4; side++)
            {
                Dot2D start = corners[sides[side, 0]];
                Dot2D end = corners[sides[side, 1]];
                Dot2D nearest = Nearest(dot, start, end);
                double length = (dot - nearest).Length;
                if (result == null || length < result.Length)
                {
                    // Nearest hands back the corner object itself when the foot falls on or
                    // beyond an end.
                    if (nearest == start)
                    {
                        result = new Distance(length, DistanceType.DotToDot, sides[side, 0], side);
                    }
                    else if (nearest == end)
                    {
                        result = new Distance(length, DistanceType.DotToDot, sides[side, 1], side);
                    }
                    else
                    {
                        result = new Distance(length, DistanceType.DotToSide, -1, side);
                    }
                }
            }
            return result;
        }

        /// <summary>The point of the section start-end nearest to dot.</summary>
        private static Dot2D Nearest(Dot2D dot, Dot2D start, Dot2D end)
        {
            Vector2D section = end - start;
            double part = ((dot - start) ^ section) / (section ^ section);
            if (!(part > 0))
            {
                return start;
            }
            if (part >= 1)
            {
                return end;
            }
            return start + part * section;
        }
    }
}
