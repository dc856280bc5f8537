/*
 * Base behavior-tree action. The runtime implements every property and method as an internal call,
 * so the managed class keeps no fields. Its start, update, end and onNodeEndNotified hooks are
 * virtual, each receives an ActionArg, and the action subclasses below override them.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class Action {
        public extern bool Enabled {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        public extern uint ID {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Has only a getter, so managed code can read this flag but cannot set it.
        /// </summary>
        public extern bool End {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The source parameter is typed as the base Action, so any subclass instance can be passed
        /// to it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void copy(Action source_ptr);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void end(ActionArg arg);
        /// <summary>
        /// Unlike the hooks around it, notifyEnd takes no argument and is not virtual, so a
        /// subclass cannot override it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void notifyEnd();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void onNodeEndNotified(ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void start(ActionArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void update(ActionArg arg);
    }
}
