/*
 * Defines the Em4000 Dodge goal. Its constructor builds an evaluator chain from the dodge section
 * of the battle directive (front angle, distance bounds and height) plus target, lost-leg,
 * slip-fire and aimed-at checks, and precondition requires dodge.isUse. On activation it queues
 * one targeted action 24 at full stick, and on termination it clears the aimed timer.
 */
using app;
using app.AI;
using app.AI.CommonEvaluator;
using app.AI.CommonGoal;
using static app.AI.GoalArbitrator;
using app.Enemy.Evaluator;
using app.Em4000.Evaluator;
using InRange = app.Enemy.Evaluator.InRange;
using OutRange = app.Enemy.Evaluator.OutRange;


namespace app.Em4000.Goal {

	public class Dodge : Base {

		public Dodge(Em4000Think think) {
			evaluation.addEvaluator(new HasTarget());
			evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.dodge.frontAngle));
			// range.x feeds OutRange and range.y feeds InRange. These directive values are read
			// once, when the goal is built.
			evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.dodge.range.x));
			evaluation.addEvaluator(new InRange (aiTarget, think.battleDirective.dodge.range.y));
			evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.dodge.height));
			evaluation.addEvaluator(new LostLeg(false) { IsInverse = true });
			evaluation.addEvaluator(new IsSlipFire() { IsInverse = true });
			evaluation.addEvaluator(new AimedAtMeEvaluator());
		}

		public override bool precondition() => Context.battleDirective.dodge.isUse;

		protected override void activateOwn() {
			base.activateOwn();
			var prog = new ActionTargetWithStick() {
				ActionCode = new ActionCode(24),
				Target = Context.Target,
				DoWaitPermitted = true,
				StickValue = 1f,
				RequestTargetDirectionOnExecute = true,
			};
			SubGoalUpdater.addBasicGoal(prog);
		}

		protected override void terminateOwn() {
			base.terminateOwn();
			// aimedTimer is zeroed after base.terminateOwn, so it starts again from 0 after each
			// dodge.
			myActionController.battleCondition.aimedTimer = 0f;
		}
	}
}
