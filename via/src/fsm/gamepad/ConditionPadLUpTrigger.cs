/*
 * Supplies a gamepad-namespace FSM condition with no managed code; evaluate is an extern internal
 * call into the engine.
 */
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm.gamepad
{
    [NativeType()]
    public class ConditionPadLUpTrigger : via.fsm.Condition
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern bool evaluate( via.fsm.ConditionArg arg_ptr );
    }
    
}
