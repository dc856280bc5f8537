/*
 * Exposes a native layer object to managed code: every member except the empty constructor is an
 * InternalCall, so state such as LayerNo and the Execute flag lives on the native side and is read
 * fresh on each access.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.motion
{
    [NativeType()]
    public class MotionFsmLayer
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void finalize();
        public extern via.userdata.UserVariablesHub VariablesHub { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setJumpMotionParameter(float start, float inter_frame, via.motion.InterpolationMode mode, via.motion.InterpolationCurve curve);
        public extern uint LayerNo { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        public extern bool Execute { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public MotionFsmLayer() {}
    }
}
