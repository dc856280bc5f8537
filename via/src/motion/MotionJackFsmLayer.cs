/*
 * Adds blend mode, blend rate, joint mask and bank type settings to MotionFsmLayer; each getter
 * and setter is an InternalCall, so values are kept natively and the managed object holds no
 * fields of its own.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.motion
{
    [NativeType()]
    public class MotionJackFsmLayer : via.motion.MotionFsmLayer
    {
        public extern via.motion.BlendMode BlendMode { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern float BlendRate { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern uint JointMaskID { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }
        public extern int LocalBankType { [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] set; }

        public MotionJackFsmLayer() {}
    }
}
