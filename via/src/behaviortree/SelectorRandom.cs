/*
 * Abstract Selector that overrides all five hooks with internal calls. It adds two settable
 * properties, an OutputVariable flag and a Variable identified by System.Guid. SelectorRandomFloat
 * and SelectorRandomInt derive from it and each override setup again.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public abstract class SelectorRandom : Selector {
        /// <summary>
        /// OutputVariable and Variable are set separately, and no managed code ties one to the
        /// other.
        /// </summary>
        public extern bool OutputVariable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// A Guid, not a name, identifies the variable.
        /// </summary>
        public extern System.Guid Variable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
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
