/*
 * Frame control codes. Only SyncBaseLayerNormalizeTime is pinned, at 1, which makes
 * PauseStartFrame 2 and PauseEndFrame 3.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public enum MotionFrameControl : int
    {
        Normal = 0,
        SyncBaseLayerNormalizeTime = 1,
        PauseStartFrame,
        PauseEndFrame
    }
}
