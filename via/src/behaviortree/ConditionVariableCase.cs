/*
 * Condition that pairs a Variable, identified by a System.Guid, with a settable int Value, plus a
 * read-only BrowsableValue flag. Its evaluate override is an internal call that returns bool.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class ConditionVariableCase : Condition {
        public extern System.Guid Variable {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        public extern int Value {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        /// <summary>
        /// Has only a getter, so managed code cannot set this flag, unlike Variable and Value above
        /// it.
        /// </summary>
        public extern bool BrowsableValue {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern bool evaluate(ConditionArg arg_ptr);
    }
}
