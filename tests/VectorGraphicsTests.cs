using System.Drawing;
using Fennerel.VectorGraphics;
using Xunit;
using Rectangle = Fennerel.VectorGraphics.Rectangle;

namespace Fennerel.Tests
{
    public class VectorGraphicsTests
    {
        /// <summary>
        /// Compares to 9 decimal places, since turning by PI / 2 leaves rounding error in the
        /// coordinates.
        /// </summary>
        private static void AssertDot(double x, double y, Dot2D dot)
        {
            Assert.Equal(x, dot.X, 9);
            Assert.Equal(y, dot.Y, 9);
        }

        [Fact]
        public void RotateAndZoomAboutADotMoveTheCorners()
        {
            // A quarter turn about the centre, then a side-handle drag: Side1 stretched by 1.5
            // with Origin fixed, as SizeRectangle's side 2 passes it.
            Rectangle rect = new Rectangle(new RectangleF(10, 10, 20, 10));
            // The centre is (20, 15). Origin (10, 10) goes to (25, 5), and the 20-long side from
            // Origin to DotTwo now points along +Y.
            rect.Rotate(rect.Center, System.Math.PI / 2);
            AssertDot(25, 5, rect.Origin);
            AssertDot(15, 5, rect.DotOne);
            AssertDot(25, 25, rect.DotTwo);
            Assert.Equal(System.Math.PI / 2, rect.Side1.Angle, 9);

            // DotTwo moves from 5 + 20 to 5 + 1.5 x 20 = 35 along Y. The 10-long side is
            // unchanged, so DotThree is (25 - 10, 35).
            rect.Zoom(rect.Origin, 1.5, rect.Side1);
            AssertDot(25, 5, rect.Origin);
            AssertDot(25, 35, rect.DotTwo);
            AssertDot(15, 35, rect.DotThree);

            // Both sides double about (25, 5): DotThree goes from (15, 35) to (25 - 2 x 10, 5 + 2
            // x 30) = (5, 65).
            rect.Zoom(new Dot2D(25, 5), 2);
            AssertDot(5, 65, rect.DotThree);
        }

        [Fact]
        public void ContainTellsInsideFromOutsideOfATurnedParallelogram()
        {
            // Sheared by 45 degrees (corners (0,0) (10,10) (20,0) (30,10)), then turned a quarter
            // about Origin.
            Rectangle shape = new Rectangle(new RectangleF(0, 0, 20, 10));
            shape.Shear(shape.Origin, shape.Side0, shape.Side1, System.Math.PI / 4);
            shape.Rotate(shape.Origin, System.Math.PI / 2);

            // After the turn the corners are (0,0), (-10,10), (0,20) and (-10,30). (-5, 15) lies
            // halfway along both sides, (-5, 3) lies below the slanted edge y = -x, and (5, 15)
            // lies beyond the edge x = 0.
            Assert.True(shape.Contain(new Dot2D(-5, 15)));
            Assert.False(shape.Contain(new Dot2D(-5, 3)));
            Assert.False(shape.Contain(new Dot2D(5, 15)));
        }

        [Fact]
        public void DistanceToASectionAndToTheBorderOfAParallelogram()
        {
            Section section = new Section(new Dot2D(0, 0), new Dot2D(10, 0));
            // (5, 3) projects inside the section, so the distance is 3. (13, 4) is past the end
            // (10, 0), so the distance is measured to that end: sqrt(3² + 4²) = 5.
            Assert.Equal(3, Measure2D.DotToSection(new Dot2D(5, 3), section).Length, 9);
            Assert.Equal(5, Measure2D.DotToSection(new Dot2D(13, 4), section).Length, 9);

            Rectangle rect = new Rectangle(new RectangleF(0, 0, 20, 10));
            // (23, 5) lies level with the side at x = 20, which is numbered 2, so the nearest
            // point is on that side, 3 away.
            Distance side = Measure2D.DotToBorderParallelogram(new Dot2D(23, 5), rect);
            Assert.Equal(DistanceType.DotToSide, side.DistanceType);
            Assert.Equal(2, side.SecondSideNumber);
            Assert.Equal(3, side.Length, 9);

            // (23, 14) is past the corner (20, 10), numbered 3, so the nearest point is that
            // corner, sqrt(3² + 4²) = 5 away.
            Distance corner = Measure2D.DotToBorderParallelogram(new Dot2D(23, 14), rect);
            Assert.Equal(DistanceType.DotToDot, corner.DistanceType);
            Assert.Equal(3, corner.SecondDotNumber);
            Assert.Equal(5, corner.Length, 9);
        }

        [Fact]
        public void FilletArcTouchesBothSectionsOfTheCorner()
        {
            // The corner is at the middle argument (0, 0). A radius-2 fillet has its centre at (2,
            // 2) and touches each arm 2 from the corner.
            Arc arc = TangencyCircle.TwoSectionCircle(new Dot2D(10, 0), new Dot2D(0, 0), new Dot2D(0, 10), 2);
            AssertDot(2, 2, arc.Origin);
            Assert.Equal(2, arc.Radii);
            AssertDot(0, 2, arc.StartDot);
            AssertDot(2, 0, arc.EndDot);
            // From StartDot with growing angle the arc is the short quarter to EndDot.
            Assert.Equal(System.Math.PI / 2, (arc.StartDot - arc.Origin).ComputeAngle(arc.EndDot - arc.Origin), 9);

            // A radius of 20 would need touching points 20 from the corner, past the ends of the
            // 10-long arms, so no arc is returned.
            Assert.Null(TangencyCircle.TwoSectionCircle(new Dot2D(10, 0), new Dot2D(0, 0), new Dot2D(0, 10), 20));
        }
    }
}
