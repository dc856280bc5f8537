/*
 * Climb goal, usable once the character is in a climb area and no drop grapple is possible. It
 * walks to the up-down object's connection point, then runs the climb action, sliding toward that
 * point while the status allows lerping. A flag records when the climb action has started. Until
 * then, a drop grapple that becomes possible aborts the climb with a failure.
 */
using System;
using app.Command;

namespace app.Em3600.Goal
{
	public class Climb : UpDownBase
	{
		private bool IsClimbGoalActive;

		public override bool precondition()
		{
			if(MyStatus.IsInClimbArea == false ||
			   isDropGrapple())
			{
				return false;
			}

			return base.precondition();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			// Reset on each activation; only the climb action's ActivateHandler sets it.
			IsClimbGoalActive = false;

			float endDistance = 1.0f;
			// Four-legged stance stops 2 units short instead of 1 and pulls the target 0.5 back
			// along the normal. For example, normal (0,0,1) and target (3,0,5) give (3,0,4.5).
			if(Context.currentLegState == Em3600Think.LegState.FourLeg)
			{
				endDistance = 2.0f;
				TargetPos += -TargetNormal * 0.5f;//目標地点が床とめり込んでるのでズラす
			}

			app.AI.AITarget aiTarget = new AI.AITarget();
			aiTarget.TargetPos = TargetPos;

			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

			Goal.MoveToPosition goal = new MoveToPosition(TargetPos);
			goal.endDistance = endDistance;
			goal.moveGoal = MoveGoal;
			goal.navigationStopOnTerminate = false;

			SubGoalUpdater.addBasicGoal(goal);

			app.AI.CommonGoal.Action action = new AI.CommonGoal.Action();
			action.ActionCode = new ActionCode(20);
			action.ActivateHandler += new System.Action(() => 
			                                     {
			                                     	IsClimbGoalActive = true;
			                                     });
			action.RequestHandler += (code) => 
			{
				MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.Climb, 1.0f, TargetNormal);
			};
			action.ExecuteHandler += (code) => 
			{
				if(MyStatus.IsCommonLerp)
				{
					// With LerpSpeed 5 and a 1/60 s frame, t is about 0.083, so each frame closes
					// about 8% of the remaining gap; a long frame clamps t to 1 and snaps to the
					// target.
					float t = MathEx.clamp01(LerpSpeed * via.Application.ElapsedSecond);
					Context.MyGameObject.Transform.Position = via.vector.lerp(Context.MyGameObject.Transform.Position, TargetPos, t);
				}
				MyAction.myCommandRequester.addRequestWithStickTargetDir(Em3600CommandID.Climb, 1.0f, TargetNormal);
			};
			action.SuccessHandler += new System.Action(() => 
			                                    {
			                                    	sendSuccessEvent();
			                                    });
			SubGoalUpdater.addBasicGoal(action);
		}

		protected override bool processOwn()
		{
			// Only before the climb action has activated: a drop grapple that becomes possible
			// during the approach fails the goal and ends processing.
			if(MyStatus.IsMove && IsClimbGoalActive == false)
			{
				if(isDropGrapple())
				{
					sendFailEvent();
					return true;
				}
			}
			return false;
		}

		private bool isDropGrapple()
		{
			return Context.currentMotherGrappleZoneInfo.IsDropGrappleEnable(MyGameObject, Context.Target, 
			                                                                Context.currentLegState, Context.currentAttackIntervalInfo.dropGrappleIntervalTimer);
		}
	}
}
