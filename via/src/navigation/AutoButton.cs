/*
 * Lives in via.navigation but derives explicitly from via.fsm.Action. It pairs a float TimeLimit
 * with a via.hid.GamePadButton and overrides start, update and end with internal calls that take
 * via.fsm.ActionArg.
 */
namespace via.navigation {
    [via.attribute.NativeType()]
    public class AutoButton : via.fsm.Action {
        /// <summary>
        /// A float with no managed check, so zero or negative limits are passed on as given.
        /// </summary>
        public extern float TimeLimit {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Typed as via.hid.GamePadButton, so only values of that type can be assigned.
        /// </summary>
        public extern via.hid.GamePadButton Button {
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
