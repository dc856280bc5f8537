/*
 * Declares a gamepad FSM condition type; evaluate is overridden by a native internal call that
 * produces its result.
 */
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.gamepad
{
    [NativeType()]
    public class ConditionPadRDownOn : via.fsm.Condition
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern bool evaluate( via.fsm.ConditionArg arg_ptr );
    }
    
}
