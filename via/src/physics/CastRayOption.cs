/*
 * Options numbered 0 to 4, with Max 5 as their count. The values are consecutive, not bit flags.
 */
namespace via.physics
{
    [via.attribute.NativeType]
    public enum CastRayOption : int
    {
        AllHits,
        DisableBackFacingTriangleHits,
        DisableFrontFacingTriangleHits,
        NearSort,
        OneHitBreak,
        Max
    };
}
