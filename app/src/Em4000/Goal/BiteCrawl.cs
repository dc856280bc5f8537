/*
 * Sets up a crawling bite goal for Em4000 from the biteCrawl battle directive. The constructor
 * registers evaluators on the target's angle, range band and height, plus body-state and
 * attack-right checks, and precondition gates the goal on the directive's isUse flag. On
 * activation it switches sub-goal selection to step mode, may queue action 25, and then queues
 * action 11 aimed at the target. On termination it puts the goal to sleep and restarts the attack
 * interval timer.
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

	/// <summary>
	/// Crawling bite, used only when LostLeg(false) holds (no IsInverse). Its low weight of 5 means
	/// healthier attacks usually win.
	/// </summary>
	public class BiteCrawl : Base {

		public BiteCrawl(Em4000Think think) {
			evaluation.addEvaluator(new HasTarget());
			evaluation.addEvaluator(new CanGrapple());
			evaluation.addEvaluator(new IsAttackFromFrontWithDirective(aiTarget, () => withDirective()));
			evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.biteCrawl.angle));
			evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.biteCrawl.rangeOverIn.x));
			evaluation.addEvaluator(new InRange (aiTarget, think.battleDirective.biteCrawl.rangeOverIn.y));
			evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.biteCrawl.heightLowHigh));
			evaluation.addEvaluator(new IsTargetLegCut() { IsInverse = true });
			evaluation.addEvaluator(new LostLeg(false));
			evaluation.addEvaluator(new IsAttackInterval() { IsInverse = true });
			evaluation.addEvaluator(new HasAttackRight());
			evaluation.addEvaluator(new IsFoundSightToTarget() { IsInverse = true });
			scoreWeight = 5f;
		}

		/// <summary>
		/// Passed as a lambda, so the canFromBack flag is read each time the evaluator runs rather
		/// than fixed at construction.
		/// </summary>
		private bool withDirective() => Context.battleDirective.biteCrawl.canFromBack;

		public override bool precondition() => Context.battleDirective.biteCrawl.isUse;

		protected override void activateOwn() {
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectSetting = new app.AI.GoalArbitrator.Setting {
				selectMode = app.AI.GoalArbitrator.Mode.Step,
				selectCycle = app.AI.GoalArbitrator.Cycle.Permitted,
				isSelectOnFinish = true,
			};

			// The notice flag comes from the strike directive, not biteCrawl. When it is set and
			// MathEx.isBackDeg holds for the target and this enemy's position, action 25 is queued
			// ahead of action 11.
			if (Context.battleDirective.strike.canFromBackWithNotice && MathEx.isBackDeg(Context.Target.Transform, Context.GameObject.Transform.Position, 180)) {
				SubGoalUpdater.addBasicGoal(new Action() { ActionCode = new ActionCode(25), DoWaitPermitted = true });
			}
			var prog = new ActionTargetWithStick() {
				ActionCode = new ActionCode(11),
				Target = Context.Target,
				DoWaitPermitted = true,
				StickValue = 1f,
				RequestTargetDirectionOnExecute = true,
			};
			SubGoalUpdater.addBasicGoal(prog);
		}

		protected override void terminateOwn() {
			base.terminateOwn();
			// The goal sleeps for 5 seconds before the timer is set, so it cannot be reselected
			// straight away even after the interval ends.
			toSleep(5f);
			// Restarted on every termination, whether or not the bite landed.
			myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.biteCrawl.attackIntervalTime;
		}
	}
}
