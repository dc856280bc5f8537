/*
 * ConditionPadLRightTrigger adds no state; its only member overrides evaluate as an internal call.
 */
namespace via.behaviortree.gamepad {
    [via.attribute.NativeType()]
    public class ConditionPadLRightTrigger : Condition {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern bool evaluate(ConditionArg arg_ptr);
    }
}
