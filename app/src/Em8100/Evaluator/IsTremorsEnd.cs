/*
 * Passes the action controller's IsTremorsEnd flag through, the same flag Idle reads when picking
 * actions.
 */
using app.Collision;
using via;
using via.attribute;

namespace app.Em8100.Evaluator
{
    public class IsTremorsEnd : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.IsTremorsEnd;
        }
    }
}
