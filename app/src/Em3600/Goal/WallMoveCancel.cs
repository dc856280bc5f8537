/*
 * Escapes from wall movement when the body is stuck. There are two triggers. One is being off the
 * ground while the target is not in the same zone, for the 5-second timer. The other is moving on
 * a navigation node whose normal is too far from the body's up axis, for the 3-second timer. On
 * activation it switches the think mode to Escape, and if the ground can be found below, it adds
 * an interrupt jump down onto it.
 */
using System;
using app;
using app.AI;
using via;

namespace app.Em3600.Goal
{
	public class WallMoveCancel : Base
	{
		protected override void doSetup()
		{
			base.doSetup();
			CancelWaitTimer.set(CancelWaitTime, false, TinyTimer.Mode.Up);
			NodeErrorCancelTimer.set(NodeErrorCancelTime, false, TinyTimer.Mode.Up);
		}

		public override bool precondition()
		{
			//移動不可能な領域になっていたらキャンセル
			if (!MyStatus.IsGroundStay && !Context.currentExistZoneInfo.IsSameTargetExistZone(Context.Target,null))
			{
				// The timer advances only while both conditions hold; the else branch resets it as
				// soon as either fails.
				if (CancelWaitTimer.checkUpdate(true))
				{
					return true;
				}
			}
			else
			{
				CancelWaitTimer.reset();
			}

			if (MyStatus.IsMove)
			{
				if (Context.navigation.currentNodeLinkInfo != null &&
					Context.navigation.currentNodeLinkInfo.existNodeInfo)
				{
					var nodeInfo = Context.navigation.currentNodeLinkInfo.nodeInfo;
					var nodeInfoDir = MathEx.clampedDot(Context.GameObject.Transform.AxisY, nodeInfo.Normal);
					// A dot below WallMoveCancelRate means the body's up axis and the node surface
					// normal point too far apart.
					if (nodeInfoDir < Em3600ActionController.WallMoveCancelRate)
					{
						if (NodeErrorCancelTimer.checkUpdate(true))
						{
							return true;
						}
					}
					else
					{
						NodeErrorCancelTimer.reset();
					}
				}

			}


			return false;
		}

		protected override void activateOwn()
		{
			base.activateOwn();
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.Step;
			var doSomethingGoal = new app.AI.CommonGoal.DoSomething();
			// This goal is queued first under Step mode. It sends success and switches the think
			// mode to Escape.
			doSomethingGoal.DoSomethingHandler += () =>
			{
				sendSuccessEvent();
				Context.currentMode = Em3600Think.Mode.Escape;
			};
			SubGoalUpdater.addBasicGoal(doSomethingGoal);

			//ジャンプ
			SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
			var hitResult = new Collision.CollisionSystem.HitResult();
			var layers = Collision.CollisionSystem.Filter.TerrainCheckEnemy;
			// The ray starts 1 unit above the body along its own up axis and runs straight down in
			// world space for up to 10 units. From a wall, this looks for terrain under the body.
			var pos  = Context.GameObject.Transform.Position + Context.GameObject.Transform.AxisY*1.0f;
			var ray = -vec3.AxisY;
			var dist = 10f;
			var colSys = Collision.CollisionSystem.Instance;
			if(colSys != null && colSys.castRay(pos, ray, dist, ref hitResult, layers, false) ){
				var end = hitResult.Position;
				// The landing target uses world up and world forward, so the body lands upright.
				// If the ray hits nothing, no jump is added and only the mode switch runs.
				var jumpTarget = new Em3600.Action.Jump.JumpTarget(end, vec3.AxisY, vec3.AxisZ);
				var jumpBase = new Jump(jumpTarget, Em3600.Action.Jump.Type.JumpM);
				SubGoalUpdater.addInterruptGoal(jumpBase);
			}
		}

		protected override bool processOwn()
		{
			//何もしなくても勝手に殺してくれる
			return false;
		}

		private TinyTimer CancelWaitTimer = new TinyTimer();
		private float      CancelWaitTime = 5.0f;
		
		private TinyTimer NodeErrorCancelTimer = new TinyTimer();
		private float      NodeErrorCancelTime = 3.0f;

	}
}
