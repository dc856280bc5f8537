/*
 * Defines a native-backed gamepad FSM condition whose evaluate override takes the condition
 * argument and defers entirely to the engine.
 */
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.gamepad
{
    [NativeType()]
    public class ConditionPadLRightTrigger : via.fsm.Condition
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern bool evaluate( via.fsm.ConditionArg arg_ptr );
    }
    
}
