/*
 * Edge values are 1, 2 and 4. Each V value is the OR of the two edges whose names share its index,
 * for example V0 3 = Edge01 | Edge20.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public enum TriangleVoronoiId : int
    {
        Internal = 0,
        Edge01,
        Edge20,
        V0,
        Edge12,
        V1,
        V2,
        Max
    }
}
