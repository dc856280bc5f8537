/*
 * A state-machine condition type with no managed members of its own beyond what via.fsm.Condition
 * provides.
 */
using via.attribute;
using System.Runtime.CompilerServices;

namespace via.motion
{
    [NativeType]
    public class ConditionMotionEnd : via.fsm.Condition
    {
    }
}
