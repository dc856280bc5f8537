/*
 * Delegates to the action controller's isTargetBeamEnemyGround check for the result.
 */
using app.AI;

namespace app.Em8100.Evaluator
{
    public class IsTargetBeamEnemyGround : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.isTargetBeamEnemyGround();
        }
    }
}
