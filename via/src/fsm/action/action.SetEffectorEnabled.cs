/*
 * Action subclass that holds one settable EffectorEnabled flag and overrides start, update and end
 * with internal calls.
 */
namespace via.fsm.action {
    [via.attribute.NativeType()]
    public class SetEffectorEnabled : Action {
        /// <summary>
        /// Has both a getter and a setter, so the flag can be changed between hook calls.
        /// </summary>
        public extern bool EffectorEnabled {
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
