/*
 * Has the same name as the behavior-tree ActionPlayMotion but is a distinct type in via.fsm. It
 * overrides start, update and end as internal calls and has no properties.
 */
namespace via.fsm {
    [via.attribute.NativeType()]
    public class ActionPlayMotion : Action {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void end(ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start(ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void update(ActionArg arg);
    }
}
