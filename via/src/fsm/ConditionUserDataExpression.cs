/*
 * Defines a native-backed FSM condition whose evaluate override takes the condition argument and
 * returns a result computed in the engine.
 */
using System.Runtime.CompilerServices;
using via;
using via.attribute;

namespace via.fsm
{
    [NativeType()]
    public class ConditionUserDataExpression : via.fsm.Condition
    {

        [MethodImpl(MethodImplOptions.InternalCall)]
        public override extern bool evaluate( via.fsm.ConditionArg arg_ptr );
    }
    
}
