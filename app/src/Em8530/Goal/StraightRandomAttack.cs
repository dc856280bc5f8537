/*
 * Activation adds one attack tentacle sub-goal with ready code 10 and attack code 9, scored with
 * an attack-right evaluator; the goal reports success when that sub-goal does.
 */
using via;
using via.motion;
using app;
using app.AI;
using app.Enemy.Evaluator;
namespace app.Em8530.Goal
{
    /// <summary>
    /// 1~3回直進攻撃を叩きつける攻撃
    /// </summary>
    public class StraightRandomAttack : AttackBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            var attackTentacle = new AttackTentacleAction()
            {
                ReadyActionCode = new ActionCode(10),
                AttackActionCode = new ActionCode(9),
            };

            attackTentacle.SuccessHandler += () => sendSuccessEvent();
            attackTentacle.evaluation.addEvaluator(new HasAttackRight());
            SubGoalUpdater.addBasicGoal(attackTentacle);
        }
    }
}
