/*
 * Passes the action controller's IsClimbFirstEnd flag through as this evaluator's result.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    public class IsClimbFirstEnd : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsClimbFirstEnd;
        }
    }
}
