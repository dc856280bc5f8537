/*
 * Delegates to the action controller's isTargetGroundEnemyBeam check, which IsAttackBeam also
 * uses.
 */
using app.AI;

namespace app.Em8100.Evaluator
{
    public class IsTargetGroundEnemyBeam : ConditionBase
    {
        protected override bool condition()
        {
            return MyAction.isTargetGroundEnemyBeam();
        }
    }
}
