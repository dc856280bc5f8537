/*
 * Four-legged movement behaviour. A basic walk action steers toward the navigation's current
 * destination. An interrupt action, scored by a two-leg-mode evaluator, requests a pose change
 * toward the move target. The interrupt sleeps 3 seconds after it ends, so it cannot fire again at
 * once.
 */
using app.AI;
using app.Em3600.Action;

namespace app.Em3600.Goal
{
	public class FourLegMove : MoveBehaviorBase
	{
		protected override void activateOwn()
		{
			base.activateOwn();

			// Read by MoveToBase.moveProcess, which requests this command and steers only while it
			// is the current action.
			MoveComamndID = app.Command.Em3600CommandID.FourLegMove;

			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;

			{
				app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
				goal.RequestHandler += (ActionCode code) =>
				{
					// Commands are issued only on frames where navigation produced an update.
					if(Context.navigation.result == AINavigationHelper.ResultType.Update)
					{
						MyAction.myCommandRequester.addRequestWithStickTargetPos(MoveComamndID, 1.0f, Context.navigation.currentDestination);
						MyAction.myCommandRequester.addRequestWithStickTargetPos(app.Command.CommonID.MoveDirection, 1.0f, Context.navigation.currentDestination);
					}
				};

				goal.ActionCode = new ActionCode(3);

				SubGoalUpdater.addBasicGoal(goal);
			}

			SubGoalUpdater.interruptGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
			SubGoalUpdater.interruptGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

			{
				app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
				goal.ActionCode = new ActionCode(11, 1);
				goal.evaluation.addEvaluator(new Evaluator.IsTwoLegMode());

				goal.RequestHandler += (ActionCode code) =>
				{
					// AiTarget is set by MoveToBase before it adds this goal; when it is null, the
					// request is skipped.
					if(AiTarget != null)
					{
						MyAction.myCommandRequester.addRequestWithStickTargetPos(app.Command.Em3600CommandID.PoseChange, 1.0f, AiTarget.getPosition());
					}
				};

				goal.TerminateHandler += () =>
				{
					goal.toSleep(3.0f);
				};

				SubGoalUpdater.addInterruptGoal(goal);
			}
		}

		protected override bool processOwn()
		{
			return base.processOwn();
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
		}
	}

}
