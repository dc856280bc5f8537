/*
 * Action subclass with a settable via.vec3 named Addtion and overrides of start, update and end,
 * all internal calls. It inherits onNodeEndNotified from the base.
 */
namespace via.behaviortree.action {
    [via.attribute.NativeType()]
    public class AddPosition : Action {
        /// <summary>
        /// Has both a getter and a setter, so the value can be changed between calls to the hooks.
        /// </summary>
        public extern via.vec3 Addtion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void end(ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start(ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void update(ActionArg arg);
    }
}
