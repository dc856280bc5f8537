/*
 * Grapple goal that reports Chapter1Battle4CloseRange as its action. The owner attaches its
 * evaluators through setupEvaluation, and the Chapter1Battle4Grapple message is requested once the
 * base activation has run.
 */
using via;
using via.attribute;
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.Collision;
using static app.Weapon;
using app.Em2000;
using app.Em2000.Action;
using app.Em2000.Evaluator;

namespace app.Em2000.Goal
{
    public class Battle4CloseRangeGrapple : Battle4GrappleBase {
        protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4CloseRange; } }

        public void setupEvaluation(AITarget aiTarget, float inRange, float angle, float positiveTime) {
        // Adds three evaluators in order: not currently attacking, the chainsaw-attack check built
        // from the given range and angle with positiveTime overridden, and no wall in front or
        // behind.
        evaluation.addEvaluator(new ConditionEvaluator(() => {
            return !MyStatus.IsAttack;
        }));
        evaluation.addEvaluator(new ChainsawAttackEvaluator(aiTarget, inRange, angle, false) { positiveTime = positiveTime, });
        evaluation.addEvaluator(new IsNoWallOnFrontBack());
        }

        protected override void activateOwn() {
            base.activateOwn();

            Context.requestMessage(Message.Chapter1Battle4Grapple);
        }
    } // class
} // namespace
