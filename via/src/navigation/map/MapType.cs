/*
 * Map kinds: NavMesh 0, WayPoint 1, VolumeSpace 2, NoMap 3.
 */
namespace via.navigation.map
{
    [via.attribute.NativeType]
    public enum MapType : int
    {
        NavMesh = 0,
        WayPoint,
        VolumeSpace,
        NoMap,
    }
}
