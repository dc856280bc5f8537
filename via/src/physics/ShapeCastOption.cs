/*
 * Same members and values as CastRayOption: 0 to 4, with Max 5.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public enum ShapeCastOption : int
    {
        AllHits,
        DisableBackFacingTriangleHits,
        DisableFrontFacingTriangleHits,
        NearSort,
        OneHitBreak,
        Max
    }
}
