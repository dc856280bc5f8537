/*
 * Delegates to the action controller's isPLDead check for its result.
 */
using app.AI;

namespace app.Em8100.Evaluator
{
    // PLが死んでいるかどうか
    public class IsPLDead : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.isPLDead();
        }
    }
}
