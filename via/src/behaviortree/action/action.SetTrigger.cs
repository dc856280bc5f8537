/*
 * Action subclass configured by a Guid, a SetMethod of type DataSetOn and a NotifyNodeEnd flag. It
 * overrides start, update, end and onNodeEndNotified, all as internal calls. Unlike
 * ActionPlayMotion, AddPosition and AddRotation, it also overrides onNodeEndNotified.
 */
namespace via.behaviortree.action {
    [via.attribute.NativeType()]
    public class SetTrigger : Action {
        public extern System.Guid Guid {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Settable, and typed as DataSetOn, so only values of that type can be assigned.
        /// </summary>
        public extern DataSetOn SetMethod {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// A settable flag. Apart from letter case it shares its name with ActionArg.notifyNodeEnd,
        /// but the two are separate members on different types.
        /// </summary>
        public extern bool NotifyNodeEnd {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void end(ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void onNodeEndNotified(ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start(ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void update(ActionArg arg);
    }
}
