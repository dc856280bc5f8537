/*
 * Supplies an FSM condition type whose evaluate override is bound to a native implementation
 * through an internal call.
 */
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm
{
    [NativeType()]
    public class ConditionNodeWorkFailed : via.fsm.Condition
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern bool evaluate( via.fsm.ConditionArg arg );
    }
    
}
