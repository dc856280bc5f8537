/*
 * via.fsm.Action subclass with a float TimeLimit and a via.vec2 WalkDirection. It overrides start,
 * update and end as internal calls taking via.fsm.ActionArg.
 */
namespace via.navigation {
    [via.attribute.NativeType()]
    public class AutoLStick : via.fsm.Action {
        /// <summary>
        /// Same float shape as AutoButton's TimeLimit, with no managed range check on zero or
        /// negative values.
        /// </summary>
        public extern float TimeLimit {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// A two-component via.vec2, unlike AutoDirct's three-component Direction; no managed code
        /// normalizes it.
        /// </summary>
        public extern via.vec2 WalkDirection {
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
