/*
 * Declares a gamepad FSM condition with no managed logic; evaluate is bound to the engine through
 * an internal call.
 */
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.gamepad
{
    [NativeType()]
    public class ConditionPadLLeftOn : via.fsm.Condition
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern bool evaluate( via.fsm.ConditionArg arg_ptr );
    }
    
}
