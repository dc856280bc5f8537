/*
 * Every member is extern: start, update, trigger, seekTrigger and finish are native calls, and the
 * properties hold a container reference, a trigger name, a trigger id and one float.
 */
namespace via.wwise
{
    using System.Runtime.CompilerServices;
    using via.attribute;

    [NativeType]
    public class WwiseSeqTriggerParam
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void finish();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void seekTrigger(float prev_diff_frame);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void start();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void trigger();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();
        public extern WwiseContainer ContainerPtr { get; set; }
        public extern string TriggerIdName { get; set; }
        public extern uint TriggerId { get; set; }
        public extern float PrevDiffFrameTriggerIdName { get; set; }
    }
}
