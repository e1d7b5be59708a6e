namespace Fennerel.VectorGraphics
{
    /// <summary>Whether the nearest point of the second object is one of its corners or inside one of its sides.</summary>
    public enum DistanceType
    {
        DotToDot,
        DotToSide
    }
}
