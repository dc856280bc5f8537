/*
 * Declares an FSM condition with no managed body; evaluate is an internal call, so the engine
 * decides its result.
 */
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm
{
    [NativeType()]
    public class ConditionTrue : via.fsm.Condition
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern bool evaluate( via.fsm.ConditionArg arg );
    }
    
}
