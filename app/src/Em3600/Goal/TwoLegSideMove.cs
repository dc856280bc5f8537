/*
 * Two-legged sidestep. Action 1 walks toward the target. While action 2 is current, each frame
 * requests a strafe that moves along the character's own X axis and keeps the body turned toward
 * the target. ExecuteHandler runs on every processOwn call.
 */
using app.AI;
using via;

namespace app.Em3600.Goal
{
	public class TwoLegSideMove : Base
	{
		public event System.Action ExecuteHandler = () => { };

		protected override void activateOwn()
		{
			base.activateOwn();

			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			{
				app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
				goal.ActionCode = new ActionCode(1);
				goal.RequestHandler += (ActionCode code) =>
				{
					// Requires Context.Target to be set when the request fires.
					vec3 moveTargetPos = Context.Target.Transform.Position;
					MyAction.myCommandRequester.addRequestWithStickTargetPos(app.Command.Em3600CommandID.TwoLegMove, 1.0f, moveTargetPos);
				};
				SubGoalUpdater.addBasicGoal(goal);
			}

			{
				app.AI.CommonGoal.Action goal = new app.AI.CommonGoal.Action();
				goal.ActionCode = new ActionCode(2);
				SubGoalUpdater.addBasicGoal(goal);
			}
		}

		protected override bool processOwn()
		{
			if(MyAction.myCommandActionController.currentActionNo == 2)
			{
				vec3 targetDir = Context.getTargetDirection();

				MyAction.myCommandRequester.addRequest(app.Command.Em3600CommandID.TwoLegStrafeMove);

				vec3 targetVec = vector.cross(targetDir, Context.MyGameObject.Transform.AxisY);

				// Moves sideways along the character's own X axis, while BodyDirection keeps
				// facing the target.
				MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.CommonID.MoveDirection, 1f, Context.MyGameObject.Transform.AxisX);

				MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.CommonID.BodyDirection, 1f, targetDir);
			}

			ExecuteHandler();

			return false;
		}
	}
}
