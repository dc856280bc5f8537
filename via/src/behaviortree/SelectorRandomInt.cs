/*
 * SelectorRandom subclass with an int Min, an int Max, a read-only BrowsableValue flag and a
 * virtual initialize. It overrides only setup and inherits the other hooks.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class SelectorRandomInt : SelectorRandom {
        /// <summary>
        /// System.Int32 is the same type as int. Min and Max have separate setters, and no managed
        /// code compares them.
        /// </summary>
        public extern System.Int32 Min {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        public extern System.Int32 Max {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        public extern bool BrowsableValue {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Virtual and parameterless, unlike the hooks, which all take a SelectorArg.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void initialize();
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern void setup(SelectorArg arg);
    }
}
