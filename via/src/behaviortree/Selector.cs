/*
 * Abstract base for selectors, so it cannot be instantiated directly. It declares five virtual
 * hooks, setup, start, select, update and end, each taking a SelectorArg and each implemented as
 * an internal call, and the selector subclasses override them.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public abstract class Selector {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void end(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void select(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void setup(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void start(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void update(SelectorArg arg);
    }
}
