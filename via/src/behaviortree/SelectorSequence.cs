/*
 * Selector subclass that overrides all five hooks as internal calls. It exposes its RunType
 * through getRunType and setRunType instead of a property, and being partial it is joined with its
 * nested enum.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public partial class SelectorSequence : Selector {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void end(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern SelectorSequence.RunType getRunType();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void select(SelectorArg arg);
        /// <summary>
        /// Accepts any RunType. Because the enum is int-backed, a cast such as
        /// (SelectorSequence.RunType)3 also compiles, and no managed code rejects it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public extern void setRunType(SelectorSequence.RunType t);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void setup(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void start(SelectorArg arg);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void update(SelectorArg arg);
    }
}
