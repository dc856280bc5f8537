/*
 * Base argument type for behavior-tree callbacks. It carries an owner Component and an owner
 * GameObject, can be cleared, and looks up components by System.Type. getComponent<T> is the only
 * method with a managed body.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class ContentArg {
        public extern Component OwnerComponent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        public extern GameObject OwnerGameObject {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Virtual; ActionArg and SelectorArg override it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void clear();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern Component getComponent(System.Type typeinfo);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setOwnerComponentPtr(Component component_ptr);
        /// <summary>
        /// Passes typeof(T) to the non-generic lookup and casts the result with as. A null result,
        /// or a component that is not assignable to T, therefore yields null instead of an
        /// exception. For example, getComponent&lt;BehaviorTree&gt;() asks for typeof(BehaviorTree)
        /// and returns either the match or null.
        /// </summary>
        public T getComponent<T>() where T : Component{
            var com = getComponent(typeof(T));
            return com as T;
        }
    }
}
