/*
 * Bite attack goal: on activation it builds an attack tentacle sub-goal with ready code 6 and
 * attack code 5, gated by an attack-right evaluator, and passes the sub-goal's success up as its
 * own.
 */
using via;
using via.motion;
using app;
using app.AI;
using app.Enemy.Evaluator;
namespace app.Em8530.Goal
{
    /// <summary>
    /// 噛み付き攻撃。
    /// </summary>
    public class BiteAttack : AttackBase
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            var attackTentacle = new AttackTentacleAction()
            {
                ReadyActionCode = new ActionCode(6),
                AttackActionCode = new ActionCode(5),
            };

            attackTentacle.SuccessHandler += () => sendSuccessEvent();
            attackTentacle.evaluation.addEvaluator(new HasAttackRight());
            SubGoalUpdater.addBasicGoal(attackTentacle);
        }
    }
}
