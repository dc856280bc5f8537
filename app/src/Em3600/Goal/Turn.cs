/*
 * Turning goals. Turn runs one turn action toward a target's position or a fixed direction, then
 * disables itself, so it runs once per instance. FourLegMoveTurn picks a left or right four-legged
 * turn while moving with floor and no wall ahead, then sleeps 3 seconds. FourLegMoveBackTurn
 * offers both as sub-goals under FirstScore selection, with the four-legged turn gated by
 * back-facing and valid-navigation evaluators, and succeeds when either succeeds.
 */
using System;

namespace app.Em3600.Goal
{
	public class Turn : Goal.Base
	{
		private bool IsEnable;
		private via.vec3 TargetDir;
		private app.AI.AITarget AITarget;

		public Turn(app.AI.AITarget target)
		{
			IsEnable = true;
			AITarget = target;
		}

		public Turn(via.vec3 targetDir)
		{
			IsEnable = true;
			TargetDir = targetDir;
		}

		/// <summary>
		/// Leaves IsEnable false, so precondition never passes for this instance.
		/// </summary>
		public Turn()
		{ }

		/// <summary>
		/// Invoked on every processOwn call; the empty default means no null check is needed.
		/// </summary>
		public event System.Action ExecuteHandler = () => { };

		public override bool precondition()
		{
			// Also blocked in the reversed four-legged stance.
			return IsEnable && Context.currentLegState != Em3600Think.LegState.FourLegRev;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;
			SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

			app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
			goal.DoWaitPermitted = true;

			goal.ActionCode = new ActionCode(13);

			// A target is re-read on each request, so a moving object is tracked; a direction
			// stays fixed.
			if(AITarget != null)
			{
				goal.RequestHandler += (ActionCode code) =>
				{
					MyAction.myCommandRequester.addRequestWithStickTargetPos(app.Command.EnemyCommonID.Turn, 1.0f, AITarget.getPosition());
				};
			}
			else
			{
				goal.RequestHandler += (ActionCode code) =>
				{
					MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.EnemyCommonID.Turn, 1.0f, TargetDir);
				};
			}

			goal.SuccessHandler += () =>
			{
				sendSuccessEvent();
			};

			SubGoalUpdater.addBasicGoal(goal);

			// Cleared after setup, so precondition fails from now on.
			IsEnable = false;
		}

		protected override bool processOwn()
		{
			ExecuteHandler();
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

	public class FourLegMoveTurn : Goal.Base
	{
		private static readonly float SleepTime = 3.0f;

		public override bool precondition()
		{
			return Context.currentLegState == Em3600Think.LegState.FourLeg &&
				   MyStatus.IsMove &&
				   MyAction.IsFowardFloor && MyAction.IsFowardWall == false;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;
			SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

			app.Em3600.Action.FourLegMoveTurn.Type type = Action.FourLegMoveTurn.Type.Left;
			
			// Turns right when a wall is on the left, otherwise left.
			if(MyAction.IsLeftWall)
			{
				type = Action.FourLegMoveTurn.Type.Right;
			}
			app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
			goal.DoWaitPermitted = true;

			goal.ActionCode = new ActionCode(38, (int)type);

			goal.SuccessHandler += () =>
			{
				sendSuccessEvent();
			};

			SubGoalUpdater.addBasicGoal(goal);
		}

		protected override bool processOwn()
		{
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

			// Sleeps 3 seconds after ending, however it ended.
			toSleep(SleepTime);
		}
    }

	public class FourLegMoveBackTurn : Goal.Base
	{
		public override bool precondition()
		{
			// Only while four-legged and the current command action is number 3, the same code
			// FourLegMove uses for its walk.
			return Context.currentLegState == Em3600Think.LegState.FourLeg &&
				   MyAction.myCommandActionController.isCurrentAction(3);
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

			// Snapshot of the current navigation destination, shared by both sub-goals.
			app.AI.AITarget naviTarget = new app.AI.AITarget() { TargetPos = Context.navigation.currentDestination };
			Goal.Base goal = new Goal.FourLegMoveTurn();
			goal.evaluation.addEvaluator(new Em3600.Evaluator.IsBack(naviTarget, 60.0f));
			goal.evaluation.addEvaluator(new Em3600.Evaluator.IsNavValid());
			goal.SuccessHandler += () =>
			{
				sendSuccessEvent();
			};
			SubGoalUpdater.addBasicGoal(goal);

			// Plain turn toward the same destination, offered as the second basic sub-goal.
			goal = new Turn(naviTarget);
			goal.SuccessHandler += () =>
			{
				sendSuccessEvent();
			};
			SubGoalUpdater.addBasicGoal(goal);
		}

		protected override bool processOwn()
		{
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

}
