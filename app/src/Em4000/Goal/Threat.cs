/*
 * Defines the Threat goal. It applies when a grapple-capable target is inside the threat
 * directive's front angle, distance band and height band while HasAttackRight is marked inverse
 * and LostLeg is marked inverse. Activation queues a single untargeted action 28. There is no
 * scoreWeight setting or terminateOwn override, so no timer or blackboard is touched when it ends.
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
    using Action = app.AI.CommonGoal.Action;

	public class Threat : Base {

		public Threat(Em4000Think think) {
			evaluation.addEvaluator(new HasTarget());
			evaluation.addEvaluator(new CanGrapple());
			evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.threat.frontAngle));
			evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.threat.range.x));
			evaluation.addEvaluator(new InRange (aiTarget, think.battleDirective.threat.range.y));
			evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.threat.height));
			evaluation.addEvaluator(new HasAttackRight() { IsInverse = true });
			evaluation.addEvaluator(new LostLeg(false) { IsInverse = true });
		}

		public override bool precondition() => Context.battleDirective.threat.isUse;

		protected override void activateOwn() {
			base.activateOwn();
			// A plain Action is used here, with no Target, stick value or target-direction
			// request, unlike the attack goals.
			var prog = new Action() {
				ActionCode = new ActionCode(28),
				DoWaitPermitted = true,
			};
			SubGoalUpdater.addBasicGoal(prog);
		}
	}
}
