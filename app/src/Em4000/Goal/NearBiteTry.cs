/*
 * Defines three bite-attempt goals that share one shape. Each has a constructor that builds
 * evaluator gates from its own battle-directive section with scoreWeight 100, a precondition on
 * that section's isUse flag, and an activation that queues a targeted action at full stick. Each
 * termination restarts the attack interval timer and reports a grapple trial to the shared world
 * blackboard. NearBiteTry has no facing gate, MiddleBiteTry chooses its action from the averaged
 * distance history, and ExtraBiteTry aims at the player and resets the think state when the attack
 * did not lead to a grapple.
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

	public class NearBiteTry : Base {

		public NearBiteTry(Em4000Think think) {
			evaluation.addEvaluator(new HasTarget());
			evaluation.addEvaluator(new CanGrapple());
			evaluation.addEvaluator(new NearBite());
			// IsTargetDamage is marked inverse. Unlike MiddleBiteTry, this constructor adds no
			// Front evaluator and no directive lambda.
			evaluation.addEvaluator(new IsTargetDamage() { IsInverse = true });
			evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.nearBiteTry.rangeOverIn.x));
			evaluation.addEvaluator(new InRange (aiTarget, think.battleDirective.nearBiteTry.rangeOverIn.y));
			evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.nearBiteTry.heightLowHigh));
			evaluation.addEvaluator(new IsTargetLegCut() { IsInverse = true });
			evaluation.addEvaluator(new IsFoundSightToTarget() { IsInverse = true });
			evaluation.addEvaluator(new LostLeg(false) { IsInverse = true });
			scoreWeight = 100f;
		}

		public override bool precondition() => Context.battleDirective.nearBiteTry.isUse;

		protected override void activateOwn() {
			base.activateOwn();
			var prog = new ActionTargetWithStick() {
				ActionCode = new ActionCode(5),
				Target = Context.Target,
				DoWaitPermitted = true,
				StickValue = 1f,
				RequestTargetDirectionOnExecute = true,
			};
			SubGoalUpdater.addBasicGoal(prog);
		}

		protected override void terminateOwn() {
			base.terminateOwn();
			myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.nearBiteTry.attackIntervalTime;
			// The interval timer is set from nearBiteTry.attackIntervalTime before the grapple
			// trial is reported.
			AIWorldBlackBoard.Instance.moldedCommonBoard.trialMoldedGrapple();
		}
	}

	public class MiddleBiteTry : Base {

		public MiddleBiteTry(Em4000Think think) {
			evaluation.addEvaluator(new HasTarget());
			evaluation.addEvaluator(new CanGrapple());
			evaluation.addEvaluator(new IsAttackFromFrontWithDirective(aiTarget, () => withDirective()));
			evaluation.addEvaluator(new Front(aiTarget, think.battleDirective.middleBiteTry.angle));
			evaluation.addEvaluator(new OutRange(aiTarget, think.battleDirective.middleBiteTry.rangeOverIn.x));
			evaluation.addEvaluator(new InRange (aiTarget, think.battleDirective.middleBiteTry.rangeOverIn.y));
			evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.middleBiteTry.heightLowHigh));
			evaluation.addEvaluator(new IsTargetLegCut() { IsInverse = true });
			evaluation.addEvaluator(new HasAttackRight());
			evaluation.addEvaluator(new HasGrappleRight());
			evaluation.addEvaluator(new IsFoundSightToTarget() { IsInverse = true });
			evaluation.addEvaluator(new LostLeg(false) { IsInverse = true });
			evaluation.addEvaluator(new HasBlade() { IsInverse = true });
			evaluation.addEvaluator(new MiddleBite());
			scoreWeight = 100f;
		}

		private bool withDirective() => Context.battleDirective.middleBiteTry.canFromBack;

		public override bool precondition() => Context.battleDirective.middleBiteTry.isUse;

		protected override void activateOwn() {
			base.activateOwn();
			// Averages distanceHistory by summing it in the ForEach and dividing by the count only
			// when the list is non-empty. An empty history therefore leaves distance at 0 instead
			// of 0/0, which would be NaN. For a history of 4 and 16, the sum is 20 and the average
			// is 10.
			float distance = 0;
			myActionController.distanceHistory.ForEach(v => distance += v);
			if (myActionController.distanceHistory.Count != 0) {
				distance /= myActionController.distanceHistory.Count;
			}
			// Action 14 is the default, and action 4 replaces it when the average is at least
			// MathEx.sq(mountRange). With an average of 10 and a threshold of 9, action 4 is
			// chosen. With an empty history, distance is 0, so 14 stays unless the threshold is 0
			// or less.
			int actionCode = 14;
			if (distance >= MathEx.sq(Context.battleDirective.middleBiteTry.mountRange)) {
				actionCode = 4;
			}

			SubGoalUpdater.basicGoalSelectSetting = new app.AI.GoalArbitrator.Setting {
				selectMode = app.AI.GoalArbitrator.Mode.Step,
				selectCycle = app.AI.GoalArbitrator.Cycle.Permitted,
				isSelectOnFinish = true,
			};

			// As in Mouth, the strike section's back-with-notice check decides whether action 25
			// is added ahead of the chosen bite action.
			if (Context.battleDirective.strike.canFromBackWithNotice && MathEx.isBackDeg(Context.Target.Transform, Context.GameObject.Transform.Position, 180)) {
				SubGoalUpdater.addBasicGoal(new Action() { ActionCode = new ActionCode(25), DoWaitPermitted = true });
			}
			var prog = new ActionTargetWithStick() {
				ActionCode = new ActionCode(actionCode),
				Target = Context.Target,
				DoWaitPermitted = true,
				StickValue = 1f,
				RequestTargetDirectionOnExecute = true,
			};
			SubGoalUpdater.addBasicGoal(prog);
		}

		protected override void terminateOwn() {
			base.terminateOwn();
			myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.middleBiteTry.attackIntervalTime;
			AIWorldBlackBoard.Instance.moldedCommonBoard.trialMoldedGrapple();
		}
	}

	public class ExtraBiteTry : Base {

		public ExtraBiteTry(Em4000Think think) {
			evaluation.addEvaluator(new HasTarget());
			evaluation.addEvaluator(new CanGrapple());
			// Only the upper InRange bound of extraBiteTry.rangeOverIn is used. No OutRange or
			// Front evaluator is added.
			evaluation.addEvaluator(new InRange (aiTarget, think.battleDirective.extraBiteTry.rangeOverIn.y));
			evaluation.addEvaluator(new HeightRange(aiTarget, think.battleDirective.extraBiteTry.heightLowHigh));
			evaluation.addEvaluator(new IsAttackInterval() { IsInverse = true });
			evaluation.addEvaluator(new IsTargetLegCut() { IsInverse = true });
			evaluation.addEvaluator(new LostLeg(false)  { IsInverse = true });
			evaluation.addEvaluator(new HasBlade() { IsInverse = true });
			evaluation.addEvaluator(new IsFinishedExtraWait() { IsInverse = true });
			scoreWeight = 100f;
		}

		public override bool precondition() => Context.battleDirective.extraBiteTry.isUse;

		protected override void activateOwn() {
			base.activateOwn();
			// The target is GameManager.getPlayer() rather than Context.Target, so this goal aims
			// at the player whatever the current AI target is.
			var prog = new ActionTargetWithStick() {
				ActionCode = new ActionCode(14),
				Target = GameManager.getPlayer(),
				DoWaitPermitted = true,
				StickValue = 1f,
				RequestTargetDirectionOnExecute = true,
			};
			SubGoalUpdater.addBasicGoal(prog);
		}

		protected override void terminateOwn() {
			base.terminateOwn();
			myActionController.battleCondition.attackIntervalTimer = Context.battleDirective.middleBiteTry.attackIntervalTime;
			AIWorldBlackBoard.Instance.moldedCommonBoard.trialMoldedGrapple();
			// When isSucceededAttackToGrapple is false, appear and think state return to Default.
			// When it is true they are left as they are, and Grapple's terminateOwn applies the
			// same reset later if the state is still Extra.
			if (!myActionController.battleCondition.isSucceededAttackToGrapple) {
				Context.GameObject.getComponent<EnemyOrder>().setThinkAppear(
					new ThinkAppearSet() { AppearType = ThinkAppearSet.Type.Default },
					new ThinkStateSet() { ThinkState = ThinkStateSet.Type.Default }
				);
			}
		}
	}
}
