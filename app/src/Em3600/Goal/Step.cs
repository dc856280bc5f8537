/*
 * Step goal with no precondition. It runs a single step action in Step mode, and on both request
 * and execute aims the step toward the target or, without one, along the current facing. It
 * succeeds when the step action succeeds.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Em3600.Action;
using via;
using Action = app.AI.CommonGoal.Action;

namespace app.Em3600.Goal
{
	public class Step : Goal.Base
	{
		public app.Em3600.Action.Step.Type StepType;

		public override bool precondition()
		{
			return true;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
			goal.ActionCode = new ActionCode(32, (int)StepType);
			goal.CancelableEnd = true;

			goal.RequestHandler += (ActionCode code) =>
			{
				setMoveDir();
			};

			goal.ExecuteHandler += (ActionCode code) =>
			{
				setMoveDir();
			};
			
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

		/// <summary>
		/// The same direction goes to MoveDirection and Step; the vector to the target keeps its
		/// height component before normalizing.
		/// </summary>
		private void setMoveDir()
		{
			vec3 dir = MyGameObject.Transform.AxisZ;
			if(hasTarget())
			{
				dir = (Context.Target.Transform.Position - MyGameObject.Transform.Position).normalize();
			}
			MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.CommonID.MoveDirection, 1.0f, dir);
			MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.Em3600CommandID.Step, 1.0f, dir);
		}
	}
}
