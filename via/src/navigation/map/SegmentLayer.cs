/*
 * Layers: Lower 0 and Upper 1, with SegmentLayerNum 2 as their count.
 */
namespace via.navigation.map
{
    [via.attribute.NativeType]
    public enum SegmentLayer : int
    {
        Lower = 0,
		Upper,
		SegmentLayerNum,
    }
}
