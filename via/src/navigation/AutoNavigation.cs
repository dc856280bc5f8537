/*
 * via.fsm.Action subclass built around a via.vec3 TargetPos and an IsRun flag. Besides overriding
 * start, update and end, it has navigation and restart, which are non-virtual internal calls that
 * each take a NavigationInfo instead of an ActionArg.
 */
namespace via.navigation {
    [via.attribute.NativeType()]
    public class AutoNavigation : via.fsm.Action {
        public extern via.vec3 TargetPos {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// A settable flag kept separately from TargetPos; no managed code ties the two together.
        /// </summary>
        public extern bool IsRun {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void end(via.fsm.ActionArg arg);
        /// <summary>
        /// navigation and restart take the same NavigationInfo parameter type but are separate
        /// calls. Neither is virtual, so subclasses cannot replace them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void navigation(NavigationInfo navigation_info);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void restart(NavigationInfo navigation_info);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start(via.fsm.ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void update(via.fsm.ActionArg arg);
    }
}
