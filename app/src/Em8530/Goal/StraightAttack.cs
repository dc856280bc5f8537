/*
 * Straight attack goal: activation adds an attack tentacle sub-goal using ready code 8 and attack
 * code 7, scored only with attack right, and it succeeds when that sub-goal succeeds.
 */
using via;
using via.motion;
using app;
using app.AI;
using app.Enemy.Evaluator;
namespace app.Em8530.Goal
{
    /// <summary>
    /// 直進攻撃。
    /// </summary>
    public class StraightAttack : AttackBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            var attackTentacle = new AttackTentacleAction()
            {
                ReadyActionCode = new ActionCode(8),
                AttackActionCode = new ActionCode(7),
            };

            attackTentacle.SuccessHandler += () => sendSuccessEvent();
            attackTentacle.evaluation.addEvaluator(new HasAttackRight());
            SubGoalUpdater.addBasicGoal(attackTentacle);
        }
    }
}
