/*
 * Declares a behavior whose lateUpdate override is implemented natively, with no managed state.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.motion
{
    [NativeType()]
    public class MotSeqTestPlayer : via.Behavior
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern override void lateUpdate();

        public MotSeqTestPlayer() {}
    }
}
