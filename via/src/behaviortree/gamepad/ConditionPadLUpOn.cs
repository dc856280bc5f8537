/*
 * ConditionPadLUpOn adds no properties; its single evaluate override is an internal call returning
 * bool.
 */
namespace via.behaviortree.gamepad {
    [via.attribute.NativeType()]
    public class ConditionPadLUpOn : Condition {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public override extern bool evaluate(ConditionArg arg_ptr);
    }
}
