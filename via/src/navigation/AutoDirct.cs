/*
 * via.fsm.Action subclass that holds one via.vec3 Direction and overrides start, update and end as
 * internal calls taking via.fsm.ActionArg.
 */
namespace via.navigation {
    [via.attribute.NativeType()]
    public class AutoDirct : via.fsm.Action {
        /// <summary>
        /// No managed normalization is applied, so the vector is passed on as set, including a
        /// zero-length vector.
        /// </summary>
        public extern via.vec3 Direction {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void end(via.fsm.ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start(via.fsm.ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void update(via.fsm.ActionArg arg);
    }
}
