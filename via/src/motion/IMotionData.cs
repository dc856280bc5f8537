/*
 * Read-only motion contract: end time and frame, play start and end frames, wrap mode, and the
 * animation node count.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public interface IMotionData
    {
        float EndTime { get; }

        float EndFrame { get; }

        float PlayStartFrame { get; }

        float PlayEndFrame { get; }

        WrapMode WrapMode { get; }

        uint getAnimationNodeCount();
    }
}
