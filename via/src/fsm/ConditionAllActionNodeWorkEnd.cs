/*
 * Declares an FSM condition type whose evaluate result is computed entirely by the native engine
 * through an internal call.
 */
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm
{
    [NativeType()]
    public class ConditionAllActionNodeWorkEnd : via.fsm.Condition
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern bool evaluate( via.fsm.ConditionArg arg );
    }
    
}
