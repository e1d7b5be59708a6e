using System;

namespace Fennerel.VectorGraphics
{
    /// <summary>
    /// The broken line drawn straight from vertex to vertex. It is kept like a curve (vertices,
    /// IsClosed, Direction); only the drawing differs.
    /// </summary>
    [Serializable]
    public class Polyline : Curve
    {
        public Polyline()
        {
        }
    }
}
