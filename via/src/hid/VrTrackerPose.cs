/*
 * Pairs a settable vec3 Position with a settable Quaternion Orientation; VrTrackerResultData
 * exposes several of these for the device, each eye and the head.
 */
namespace via.hid
{
    using System.Runtime.CompilerServices;
    using via.attribute;

    [via.attribute.NativeType]
    public class VrTrackerPose
    {
        // Properties
        public extern vec3 Position { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
        public extern Quaternion Orientation { [MethodImplAttribute(MethodImplOptions.InternalCall)] get; [MethodImplAttribute(MethodImplOptions.InternalCall)] set; }
    }
}
