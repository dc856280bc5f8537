/*
 * Three wall-mode attack goals share one pattern. Each is enabled by IsConditionCheck on its own
 * parameter block in the current directive. Once active, it waits that block's BeforeInterval and
 * then plays a WallAttack action. It reports success when the attack succeeds, and sleeps for the
 * block's Interval when it terminates. The goals differ in the block they read and in the attack
 * sub-type: FallAttack uses 0, FallAttackLow uses 1, and CellAttack uses 2. The ceiling variant
 * also requires the body to be upside down, and turns to face the target before waiting.
 */
using System;
using app.AI;
using via;

namespace app.Em3600.Goal
{
	public class WallFallAttack : WallAttackBase
	{
		public override bool precondition()
		{
			var condition = Context.currentDirective.WallMoveModeParam.FallAttack;
			return IsConditionCheck(condition);
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			var condition = Context.currentDirective.WallMoveModeParam.FallAttack;

			// Step mode runs the wait and then the attack in the order they are added.
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

			var preWait = new Wait(condition.BeforeInterval);
			SubGoalUpdater.addBasicGoal(preWait);

			var code = new ActionCode((int)app.Em3600.Action.ActionNo.WallAttack, 0);

			// DoWaitPermitted and CancelableEnd are passed to the action as set; the goal itself
			// does not read them.
			var act = new AI.CommonGoal.Action
				{
					ActionCode = code,
					DoWaitPermitted = true,
					CancelableEnd = true,
				};

			act.SuccessHandler += () =>
				{
					sendSuccessEvent();
				};

			SubGoalUpdater.addBasicGoal(act);
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			var condition = Context.currentDirective.WallMoveModeParam.FallAttack;
			// The sleep length comes from the same FallAttack block, so this goal cannot be chosen
			// again until Interval has passed.
			toSleep(condition.Interval);
		}
	}

	public class CellFallAttack : WallAttackBase
	{
		/// <summary>
		/// Threshold on the dot product of the body's up axis with world up. Below -0.5 means
		/// tilted more than 120 degrees from upright.
		/// </summary>
		static readonly float CellDotRate = -0.5f;

		public override bool precondition()
		{
			var condition = Context.currentDirective.WallMoveModeParam.CellAttack;
			if (IsConditionCheck(condition))
			{
				// Worked cases: hanging flat from a ceiling gives -1 and passes. A vertical wall
				// gives 0 and fails. Standing on the floor gives 1 and fails.
				var dot = MathEx.clampedDot(Context.GameObject.Transform.AxisY, vec3.AxisY);
				if (dot < CellDotRate)
				{
					//セルに刺さっているなら
					return true;
				}
			}
			return false;
		}

		protected override void activateOwn()
		{
			var condition = Context.currentDirective.WallMoveModeParam.CellAttack;
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
			//対象を向く
			var turnTarget = (Context.Target.Transform.Position - Context.GameObject.Transform.Position);
			turnTarget.y=0;
			turnTarget.normalizeFast();
			var preTurn = new Turn(turnTarget);
			SubGoalUpdater.addBasicGoal(preTurn);
			var preWait = new Wait(condition.BeforeInterval);
			SubGoalUpdater.addBasicGoal(preWait);
			// Sub-type 2 selects the ceiling version of the wall attack.
			var attack = new AI.CommonGoal.Action
			{
				ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.WallAttack, 2),
				DoWaitPermitted = true,
				CancelableEnd = true,
			};
			attack.SuccessHandler += () =>
			{
				sendSuccessEvent();
			};
			SubGoalUpdater.addBasicGoal(attack);
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			var condition = Context.currentDirective.WallMoveModeParam.CellAttack;
			toSleep(condition.Interval);
		}
	}

	public class WallJumpAttack : WallAttackBase
	{
		public override bool precondition()
		{
			// This goal reads the FallAttackLow block for its condition, its wait and its sleep,
			// and plays sub-type 1.
			var condition = Context.currentDirective.WallMoveModeParam.FallAttackLow;

			return IsConditionCheck(condition);
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			var condition = Context.currentDirective.WallMoveModeParam.FallAttackLow;

			SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

			var preWait = new Wait(condition.BeforeInterval);
			SubGoalUpdater.addBasicGoal(preWait);

			var code = new ActionCode((int)app.Em3600.Action.ActionNo.WallAttack, 1);

			var act = new AI.CommonGoal.Action
				{
					ActionCode = code,
					DoWaitPermitted = true,
					CancelableEnd = true,
				};

			act.SuccessHandler += () =>
				{
					sendSuccessEvent();
				};

			SubGoalUpdater.addBasicGoal(act);
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			var condition = Context.currentDirective.WallMoveModeParam.FallAttackLow;
			toSleep(condition.Interval);
		}
	}

}
