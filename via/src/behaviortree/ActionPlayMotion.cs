/*
 * Action subclass that overrides start, update and end with internal calls and adds no properties.
 * It inherits onNodeEndNotified from the base.
 */
namespace via.behaviortree {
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
