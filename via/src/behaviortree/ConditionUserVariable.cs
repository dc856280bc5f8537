/*
 * Condition that stores its Expression as a System.Guid rather than as text, and overrides
 * evaluate as an internal call that returns bool.
 */
namespace via.behaviortree {
    [via.attribute.NativeType()]
    public class ConditionUserVariable : Condition {
        public extern System.Guid Expression {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern bool evaluate(ConditionArg arg_ptr);
    }
}
