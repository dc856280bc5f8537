/*
 * Selector subclass that overrides all five hooks, setup, start, select, update and end, with
 * internal calls. It adds no properties, so these overrides are its whole managed surface.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class SelectorMulti : Selector {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void end(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void select(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void setup(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void update(SelectorArg arg);
    }
}
