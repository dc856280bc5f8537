/*
 * Warning kinds numbered 0 to 4. WarningTypeNum follows them at 5, their count.
 */
namespace via.navigation
{
    [via.attribute.NativeType]
    public enum WarningType : int
    {
        StartNodeNotFound = 0,
        EndNodeNotFound,
        PathNotFound,
        PathfindInterrupt,
        InvalidHybridPath,
        WarningTypeNum,
    }
}
