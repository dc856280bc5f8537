/*
 * Defines the Mouth attack goal. It needs a grapple-capable target inside the mouth directive's
 * front angle, distance band and height band, along with lost-arm and attack-right checks, no leg
 * cut and no running attack interval, and AdditiveSensedAttack(15) is added on top. On activation
 * it switches sub-goal selection to Step mode and may queue action 25 before the targeted action
 * 15. On termination it restarts the attack interval timer from mouth.attackIntervalTime.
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

	public class Mouth : Base {

		public Mouth(Em4000Think think) {
			evaluation.addEvaluator(new HasTarget());
			evaluation.addEvaluator(new CanGrapple());
			// The lambda reads mouth.canFromBack each time it is called, so a change to the
			// directive after construction is seen here. The other directive values in this
			// constructor are read only once.
			evaluation.addEvaluator(new IsAttackFromFrontWithDirective(aiTarget, () => withDirective()));
			evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.mouth.angle));
			evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.mouth.rangeOverIn.x));
			evaluation.addEvaluator(new InRange (aiTarget, think.battleDirective.mouth.rangeOverIn.y));
			evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.mouth.heightLowHigh));
			evaluation.addEvaluator(new LostArm(true));
			evaluation.addEvaluator(new LostLeg(false) { IsInverse = true });
			evaluation.addEvaluator(new IsTargetLegCut() { IsInverse = true });
			evaluation.addEvaluator(new IsAttackInterval() { IsInverse = true });
			evaluation.addEvaluator(new HasAttackRight());
			evaluation.addEvaluator(new IsFoundSightToTarget() { IsInverse = true });
			evaluation.addAdditiveEvaluator(new AdditiveSensedAttack(15));
		}

		private bool withDirective() => Context.battleDirective.mouth.canFromBack;

		public override bool precondition() => Context.battleDirective.mouth.isUse;

		protected override void activateOwn() {
			base.activateOwn();
			// The selection setting is assigned before either sub-goal is added, so it is already
			// in place when action 25 or action 15 is queued.
			SubGoalUpdater.basicGoalSelectSetting = new app.AI.GoalArbitrator.Setting {
				selectMode = app.AI.GoalArbitrator.Mode.Step,
				selectCycle = app.AI.GoalArbitrator.Cycle.Permitted,
				isSelectOnFinish = true,
			};

			// This check uses the strike section's canFromBackWithNotice flag, not the mouth
			// section's, together with MathEx.isBackDeg on the target's transform and this enemy's
			// position with 180. When both pass, action 25 is added ahead of action 15.
			if (Context.battleDirective.strike.canFromBackWithNotice && MathEx.isBackDeg(Context.Target.Transform, Context.GameObject.Transform.Position, 180)) {
				SubGoalUpdater.addBasicGoal(new Action() { ActionCode = new ActionCode(25), DoWaitPermitted = true });
			}
			var prog = new ActionTargetWithStick() {
				ActionCode = new ActionCode(15),
				Target = Context.Target,
				DoWaitPermitted = true,
				StickValue = 1f,
				RequestTargetDirectionOnExecute = true,
			};
			SubGoalUpdater.addBasicGoal(prog);
		}

		protected override void terminateOwn() {
			base.terminateOwn();
			myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.mouth.attackIntervalTime;
		}
	}
}
