/*
 * Static front end whose members have no C# body. hasInstance is an internal call, and the
 * properties are declared extern. The nested CallUpdate enum numbers update calls from
 * ComponentCollection at 0 to ReloadCheck at 8.
 */
namespace via.motion
{
    [via.attribute.NativeType]
    public static class MotionManager
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern public static bool hasInstance();

        extern public static System.Type TypeInfo { get; }

        extern public static bool MultiThread { get; set; }
        extern public static uint DevBitFlags { get; set; }

        [via.attribute.NativeType]
        public enum CallUpdate: int
        {
            ComponentCollection = 0,
            Frame,
            FrameAsync,
            Motion,
            ConstraintBegin,
            ConstraintEnd,
            Expression,
            DebugDraw,
            ReloadCheck,
        }
    }
}
