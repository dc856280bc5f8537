/*
 * Declares a native-backed FSM condition; the engine, not managed code, computes the boolean that
 * evaluate returns.
 */
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm
{
    [NativeType()]
    public class ConditionNodeWorkEnd : via.fsm.Condition
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern bool evaluate( via.fsm.ConditionArg arg );
    }
    
}
