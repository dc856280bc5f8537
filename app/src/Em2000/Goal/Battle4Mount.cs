/*
 * Mount grapple goal. setupEvaluation attaches the same three evaluators as the close-range
 * grapple, and the precondition also requires the command action to permit this action next.
 * Termination sets the handicap timer through the base class, then sleeps for the directive's
 * MountGrappleSleepTime.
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
    public class Battle4Mount : Battle4GrappleBase {
        protected override ActionNo ActionID { get { return ActionNo.Chapter1Battle4Mount; } }

        public void setupEvaluation(AITarget aiTarget, float inRange, float angle, float positiveTime) {
            evaluation.addEvaluator(new ConditionEvaluator(() => {
                return !MyStatus.IsAttack;
            }));
            evaluation.addEvaluator(new ChainsawAttackEvaluator(aiTarget, inRange, angle, false) { positiveTime = positiveTime, });
            evaluation.addEvaluator(new IsNoWallOnFrontBack());
        }

        public override bool precondition() {
            // The base precondition is checked first, so the permission query runs only when it
            // passes.
            if (!base.precondition()) {
                return false;
            }

            return Context.commandAction.isPermittedToNext(new ActionCode((int)ActionID));
        }

        protected override void terminateOwn() {
            base.terminateOwn();

            // Runs after base.terminateOwn, so the sleep follows setHandicapTimer.
            toSleep(Context.battleDirective.chapter1Battle4.MountGrappleSleepTime);
        }

    } // class
} // namespace
