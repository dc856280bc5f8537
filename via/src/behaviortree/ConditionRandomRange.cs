/*
 * Condition that holds a float Min and a float Max, with evaluate overridden as an internal call.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class ConditionRandomRange : Condition {
        /// <summary>
        /// Min and Max each have their own setter, and both setters are internal calls. No managed
        /// code compares the two values, so setting Min above Max is not blocked on this side.
        /// </summary>
        public extern float Min {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        public extern float Max {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern bool evaluate(ConditionArg arg_ptr);
    }
}
