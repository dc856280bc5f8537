/*
 * Variant of the sneak grapple start that waits before grabbing. Its only sub goal is a
 * GrappleSneakAttack of the inherited GrappleType, gated by a WaitTimer of the directive's
 * SneakAttackBeforWaitTime. Its success becomes this goal's success.
 */
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3600.Evaluator;
using app.Em3600.Action;

namespace app.Em3600.Goal
{
    /// <summary>
    /// 発見してから少し待ち、掴みを実行する。
    /// </summary>
    public class SneakGrappleStartWaitAttack : SneakGrappleStartAttack
    {
        protected override void activateOwn()
        {
            var directive = Context.currentDirective;

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            //掴みを実行
            GrappleSneakAttack grappleAttack = new GrappleSneakAttack() { AttackType = GrappleType };
            // The grab is held back until the pre-attack wait has elapsed.
            grappleAttack.evaluation.addEvaluator(new WaitTimer(directive.SneakModeParam.SneakAttackBeforWaitTime, false));
            grappleAttack.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            SubGoalUpdater.addBasicGoal(grappleAttack);
        }
    }
}
