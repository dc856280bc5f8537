/*
 * Performance levels: Slowest 0, Normal 1, Fastest 2.
 */
namespace via.movie
{
    [via.attribute.NativeType]
    public enum PlaybackPerformance : int
    {
        Slowest = 0,
        Normal,
        Fastest,
    }
}
