/*
 * Defines the SlashTry goal, a blade attack gated by the slash directive's front angle, distance
 * band and height band. It also requires a blade, attack and slash rights, no running attack
 * interval, no leg cut, and IsPlayBirthday marked inverse, with scoreWeight 100. Activation
 * mirrors Mouth: Step-mode selection, an optional action 25 under the strike section's
 * back-with-notice check, then targeted action 10. Termination restarts the attack interval from
 * slashTry.attackIntervalTime and reports a slash trial, not a grapple trial, to the world
 * blackboard.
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

	public class SlashTry : Base {

		public SlashTry(Em4000Think think) {
			evaluation.addEvaluator(new HasTarget());
			evaluation.addEvaluator(new CanGrapple());
			// The lambda rereads slashTry.canFromBack on each call, while the angle, range and
			// height values below are read once here.
			evaluation.addEvaluator(new IsAttackFromFrontWithDirective(aiTarget, () => withDirective()));
			evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.slashTry.angle));
			evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.slashTry.rangeOverIn.x));
			evaluation.addEvaluator(new InRange (aiTarget, think.battleDirective.slashTry.rangeOverIn.y));
			evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.slashTry.heightLowHigh));
			// HasBlade is added plain here but is marked inverse in MiddleBiteTry and
			// ExtraBiteTry.
			evaluation.addEvaluator(new HasBlade());
			evaluation.addEvaluator(new IsTargetLegCut() { IsInverse = true });
			evaluation.addEvaluator(new IsAttackInterval() { IsInverse = true });
			evaluation.addEvaluator(new HasAttackRight());
			evaluation.addEvaluator(new HasSlashRight());
			evaluation.addEvaluator(new LostLeg(false) { IsInverse = true });
			evaluation.addEvaluator(new IsFoundSightToTarget() { IsInverse = true });
			evaluation.addEvaluator(new IsPlayBirthday() { IsInverse = true });
			scoreWeight = 100f;
		}

		private bool withDirective() => Context.battleDirective.slashTry.canFromBack;

		public override bool precondition() => Context.battleDirective.slashTry.isUse;

		protected override void activateOwn() {
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectSetting = new app.AI.GoalArbitrator.Setting {
				selectMode = app.AI.GoalArbitrator.Mode.Step,
				selectCycle = app.AI.GoalArbitrator.Cycle.Permitted,
				isSelectOnFinish = true,
			};

			// When the strike back-with-notice check passes, action 25 is added before action 10.
			if (Context.battleDirective.strike.canFromBackWithNotice && MathEx.isBackDeg(Context.Target.Transform, Context.GameObject.Transform.Position, 180)) {
				SubGoalUpdater.addBasicGoal(new Action() { ActionCode = new ActionCode(25), DoWaitPermitted = true });
			}
			var prog = new ActionTargetWithStick() {
				ActionCode = new ActionCode(10),
				Target = Context.Target,
				DoWaitPermitted = true,
				StickValue = 1f,
				RequestTargetDirectionOnExecute = true,
			};
			SubGoalUpdater.addBasicGoal(prog);
		}

		protected override void terminateOwn() {
			base.terminateOwn();
			myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.slashTry.attackIntervalTime;
			// trialMoldedSlash goes to the same shared moldedCommonBoard that the bite tries
			// report grapple trials to.
			AIWorldBlackBoard.Instance.moldedCommonBoard.trialMoldedSlash();
		}
	}
}
