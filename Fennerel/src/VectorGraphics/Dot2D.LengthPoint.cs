using Fennerel.Measurement;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The exchange between a dot and the millimetre point of the property grid (Circle.Origin,
    /// Section.StartPoint/EndPoint, ActiveElement.Location in Fennerel.Visual).
    /// </summary>
    public partial class Dot2D
    {
        public Dot2D(LengthPoint point)
            : this(point.X, point.Y)
        {
        }

        public static implicit operator LengthPoint(Dot2D dot)
        {
            return new LengthPoint(dot.X, dot.Y);
        }
    }
}
