/*
 * Declares a natively stored state record whose members are all extern: three native calls
 * (finish, update, updateHalfwayPlay) and properties holding a state group and a state, each as a
 * name string and a uint id, with no managed logic.
 */
namespace via.wwise
{
    using System.Runtime.CompilerServices;
    using via.attribute;

    [NativeType]
    public class WwiseEffectiveStateParam
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void finish();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void update();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void updateHalfwayPlay();
        public extern bool Bool { get; set; }
        public extern string StateGroupIdName { get; set; }
        public extern uint StateGroupId { get; set; }
        public extern string StateIdName { get; set; }
        public extern uint StateId { get; set; }
        /// <summary>
        /// Added is get-only, so managed code can read it but not set it.
        /// </summary>
        public extern bool Added { get; }
        public extern float PrevDiffFrameBool { get; set; }
        public extern float PrevDiffFrameStateGroupIdName { get; set; }
        public extern float PrevDiffFrameStateIdName { get; set; }
    }
}
