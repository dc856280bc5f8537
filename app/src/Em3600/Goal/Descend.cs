/*
 * Descend goal. Inside a descend area it walks to an offset of the up-down object's point. It then
 * plays either the normal descend action or, in two-legged stance on a random pick, a jump-off
 * action; the request and execute handlers choose the command by the action number. While the
 * status allows lerping, execute slides the character toward the target point, and success of the
 * action ends the goal.
 */
using System;
using via;

namespace app.Em3600.Goal
{
	public class Descend : UpDownBase
	{
		public override bool precondition()
		{
			if(MyStatus.IsInDescendArea == false)
			{
				return false;
			}

			return base.precondition();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			float endDistance = 1.0f;

			ActionCode twoLegCode = new ActionCode(21);

			vec3 pos = TargetPos;
			// Two-legged stance moves the target 0.7 out along the normal, and when
			// Util.getRandI(0, 1) returns 0, action 36 replaces 21. Otherwise the target moves 0.2
			// inward and the stop distance grows to 2.
			if(Context.currentLegState == Em3600Think.LegState.TwoLeg)
			{
				pos += TargetNormal * 0.7f;

				if(Util.getRandI(0, 1) == 0)
				{
					twoLegCode = new ActionCode(36, 1);
				}
			}
			else
			{
				pos += -TargetNormal * 0.2f;
				endDistance = 2.0f;
			}
			// Stored back so the lerp in ExecuteHandler aims at the offset point, not the raw one.
			TargetPos = pos;

			AI.AITarget aiTarget = new AI.AITarget();
			aiTarget.TargetPos = pos;

			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			Goal.MoveToPosition goal = new MoveToPosition(TargetPos);
			goal.endDistance = endDistance;
			goal.moveGoal = MoveGoal;
			goal.navigationStopOnTerminate = false;

			SubGoalUpdater.addBasicGoal(goal);

			AI.CommonGoal.Action action = new AI.CommonGoal.Action();
			action.ActionCode = twoLegCode;
			action.RequestHandler += (code) => 
			{
				// Action 21 maps to the Descend command; any other code, here action 36, maps to
				// TwoLegJumpOff.
				if(code.No == 21)
				{
					MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.Em3600CommandID.Descend, 1.0f, TargetNormal);
				}
				else
				{
					MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.Em3600CommandID.TwoLegJumpOff, 1.0f, TargetNormal);
				}
			};
			action.ExecuteHandler += (code) => 
			{
				if(MyStatus.IsCommonLerp)
				{
					float t = MathEx.clamp01(LerpSpeed * via.Application.ElapsedSecond);
					Context.MyGameObject.Transform.Position = via.vector.lerp(Context.MyGameObject.Transform.Position, TargetPos, t);
				}
				if(code.No == 21)
				{
					MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.Em3600CommandID.Descend, 1.0f, TargetNormal);
				}
				else
				{
					MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.Em3600CommandID.TwoLegJumpOff, 1.0f, TargetNormal);
				}

			};
			action.SuccessHandler += new System.Action(() => 
			                                    {
			                                    	sendSuccessEvent();
			                                    });
			SubGoalUpdater.addBasicGoal(action);
		}

		protected override bool processOwn()
		{
			return false;
		}
	}
}
