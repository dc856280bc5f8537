/*
 * Goal for a wall link marked as an extra move. It runs two steps in order. First it homes the
 * body onto the previous wall target point while an Idle action plays. Then it plays the ExMove
 * action of the link's type and reports success when that action succeeds. It fails at once if
 * there is no previous target point.
 */
using System;
using app.AI;
using via;

namespace app.Em3600.Goal
{
	public class WallExMove : Base
	{
		public override bool precondition()
		{
			var currentLinkInfo = Context.currentMotherWallInfo.currentWallLinkInfo;
			return currentLinkInfo != null && currentLinkInfo.IsExMove;
		}

		protected override void activateOwn()
		{
			var oldTargetPoint = Context.currentMotherWallInfo.oldWallTargetPoint;
			if (oldTargetPoint == null)
			{
				sendFailEvent();
				return;
			}
			{
				// Step mode runs the homing action to its end before the ExMove action starts.
				SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
				var HomingSpeed = 5.0f;
				var linkInfo = Context.currentMotherWallInfo.currentWallLinkInfo;
				var targetPos = oldTargetPoint.GameObject.Transform.Position;
				var targetRot = oldTargetPoint.GameObject.Transform.Rotation;
				// Rate is a lerp factor that starts at 0 and climbs by 5 per second of elapsed
				// time. At 60 fps that is about 0.083 a frame, so it reaches 1 after roughly 12
				// frames (0.2 s).
				var Rate = 0.0f;
				var tcode= new ActionCode((int) Em3600.Action.ActionNo.Idle);
				var act = new AI.CommonGoal.Action{ ActionCode = tcode };
				act.ActivateHandler += () => {
					MyAction.movementController.RootTransScaleZero = true;
				};
				act.ExecuteHandler += (code) => {
					// The lerp uses Rate before this frame's increase. When Rate has reached 1,
					// this lerp snaps exactly onto the target and the branch below ends the
					// action.
					Context.GameObject.Transform.Position = vector.lerp(Context.GameObject.Transform.Position,targetPos, Rate);
					Context.GameObject.Transform.Rotation = quaternion.lerp(Context.GameObject.Transform.Rotation,targetRot, Rate);
					if( Rate >= 1.0f) {
						MyAction.movementController.RootTransScaleZero = false;
						MyAction.myCommandActionController.currentAction.end();
					}
					else{
						// The FourLegMove request keeps a locomotion command alive while the body
						// is being slid into place.
						MyAction.myCommandRequester.addRequest(app.Command.Em3600CommandID.FourLegMove);
					}
					Rate = MathEx.clamp01(Rate + via.Application.ElapsedSecond*HomingSpeed);
				};
				SubGoalUpdater.addBasicGoal(act);
				var moveAct = new AI.CommonGoal.Action();
				moveAct.ActionCode = new ActionCode((int)app.Em3600.Action.ActionNo.ExMove, (int)linkInfo.ExMoveType);
				moveAct.SuccessHandler += () => {
					sendSuccessEvent();
				};
				SubGoalUpdater.addBasicGoal(moveAct);
			}
			return;

		}

		/// <summary>
		/// Each frame steers the move stick along the target point's forward axis. Returning false
		/// means the goal never finishes on its own; only its success and fail events end it.
		/// </summary>
		protected override bool processOwn()
		{
			var oldTargetPoint = Context.currentMotherWallInfo.oldWallTargetPoint;
			if (oldTargetPoint)
			{
				MyAction.myCommandRequester.addRequestWithStickTargetDir(app.Command.CommonID.MoveDirection, 1.0f, oldTargetPoint.GameObject.Transform.AxisZ);
			}
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
			// Clears root-motion suppression here too, so it is not left on if the goal ends
			// before homing completes.
			MyAction.movementController.RootTransScaleZero = false;
		}
	}
}
