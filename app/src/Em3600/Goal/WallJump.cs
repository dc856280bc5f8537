/*
 * Goal for a wall link marked as a jump. It pauses navigation and fails if the link has no point.
 * It then turns toward the link point and jumps to it with a medium jump, in that order. On
 * success it clears the current link, so its own precondition turns false.
 */
using System;
using via;

namespace app.Em3600.Goal
{
	public class WallJump : Base
	{
		public override bool precondition()
		{
			var currentLinkInfo = Context.currentMotherWallInfo.currentWallLinkInfo;
			var isJumpLink = currentLinkInfo != null && currentLinkInfo.IsJump;
			return isJumpLink;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			Context.navigation.suspend();

			var linkPoint = Context.currentMotherWallInfo.currentWallLinkInfo.linkPoint;
			if (linkPoint == null)
			{
				sendFailEvent();
				return;
			}

			//壁外周ターン対策
			//ターン情報に上下の情報はいらない
			var linkForward = (linkPoint.GameObject.Transform.Position - Context.GameObject.Transform.Position)*Context.GameObject.Transform.AxisY;
			// The turn direction is taken from goalPos, which is the link point shifted along the
			// body's own up axis by linkForward, rather than from the raw link position.
			var goalPos = linkPoint.GameObject.Transform.Position + (-Context.GameObject.Transform.AxisY * linkForward);
			var turnDir = ( goalPos - Context.GameObject.Transform.Position).normalize();

			//リンクモーション対策
			var targetAxisY = linkPoint.GameObject.Transform.AxisY;
			var targetAxisZ = Context.GameObject.Transform.AxisZ;
			var dotVal = MathEx.clampedDot(targetAxisY, targetAxisZ);
			// The jump keeps the body's forward only when it points at least partly along the link
			// point's up axis. Otherwise, for a dot of 0 or less, the body's up axis is used as
			// the landing forward instead.
			if (dotVal <= 0){
				targetAxisZ = Context.GameObject.Transform.AxisY;
			}
			var jumpTarget = new Em3600.Action.Jump.JumpTarget(linkPoint.GameObject.Transform.Position, targetAxisY, targetAxisZ);
			SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;
			var turnBase = new Turn( turnDir);
			SubGoalUpdater.addBasicGoal(turnBase);
			var jumpBase = new Jump(jumpTarget, Em3600.Action.Jump.Type.JumpM);
			jumpBase.SuccessHandler += () => {
				sendSuccessEvent();
				// Clearing the link after sending success stops WallJump from being chosen again
				// for the same link.
				Context.currentMotherWallInfo.currentWallLinkInfo = null;
			};
			SubGoalUpdater.addBasicGoal(jumpBase);
			return;
		}

		protected override bool processOwn()
		{
			//何もしなくても勝手に殺してくれる
			return false;
		}
	}
}
