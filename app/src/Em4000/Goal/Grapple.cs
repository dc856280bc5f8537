/*
 * Defines the Grapple goal, gated by target, grapple-capability and succeeded-attack checks, with
 * a scoreWeight of 10 against the 100 used by the bite and slash tries. It queues action 16 in the
 * variant held in battleCondition.transitionGrappleType. On termination it reports a grapple trial
 * to the shared world blackboard and returns an Extra think state to Default.
 */
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using static app.AI.GoalArbitrator;
using app.Enemy.Evaluator;
using app.Em4000.Evaluator;
using System;

namespace app.Em4000.Goal {

	public class Grapple : Base {

		public Grapple(Em4000Think think) {
			evaluation.addEvaluator(new HasTarget());
			evaluation.addEvaluator(new CanGrapple());
			evaluation.addEvaluator(new IsSucceededAttackToGrapple());
			scoreWeight = 10f;
		}

		protected override void activateOwn() {
			base.activateOwn();
			// transitionGrappleType is read when the goal activates, not when it is built, so the
			// variant matches the battle condition at that moment.
			SubGoalUpdater.addBasicGoal(new ActionTargetWithStick() {
				ActionCode = new ActionCode(
					16,
					myActionController.battleCondition.transitionGrappleType
				),
				Target = Context.Target,
				DoWaitPermitted = true,
				StickValue = 1f,
				RequestTargetDirectionOnExecute = true,
			});
		}

		protected override void terminateOwn() {
			base.terminateOwn();
			AIWorldBlackBoard.Instance.moldedCommonBoard.trialMoldedGrapple();
			// The reset runs only in the Extra think state. In any other state the EnemyOrder
			// component is not touched.
			if (Context.thinkState.isState(ThinkStateSet.Type.Extra)) {
				Context.GameObject.getComponent<EnemyOrder>().setThinkAppear(
					new ThinkAppearSet() { AppearType = ThinkAppearSet.Type.Default },
					new ThinkStateSet() { ThinkState = ThinkStateSet.Type.Default }
				);
			}
		}
	}
}
