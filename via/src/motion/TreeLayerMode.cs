/*
 * Layer modes: None 0, Motion 1, Camera 2.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum TreeLayerMode : int
    {
        None = 0,
        Motion,
        Camera,
    }
}
