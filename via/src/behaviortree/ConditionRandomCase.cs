/*
 * Condition with a settable int Value and a read-only BrowsableValue flag. Its evaluate override
 * is an internal call that returns bool.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class ConditionRandomCase : Condition {
        public extern int Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Has only a getter, so managed code cannot set this flag.
        /// </summary>
        public extern bool BrowsableValue {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern bool evaluate(ConditionArg arg_ptr);
    }
}
