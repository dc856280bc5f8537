/*
 * Shared base for Climb and Descend. It qualifies only on flat ground next to an up-down object,
 * and only when neither climb action 20 nor descend action 21 is running. On activation it reads
 * the connection point. On termination it restores the navigation target saved at activation,
 * restarts navigation and sleeps 1 second.
 */
using via;

namespace app.Em3600.Goal
{
	public abstract class UpDownBase : Goal.Base
	{
		protected float LerpSpeed = 5f;

		/// <summary>
		/// 接続するバックグラウンドの法線(EmUpDownObjからセット)
		/// </summary>
		public vec3 TargetNormal;

		/// <summary>
		/// 接続するバックグラウンドの座標(EmUpDownObjからセット)
		/// </summary>
		public vec3 TargetPos;

		public MoveBehaviorBase MoveGoal;

		private app.AI.AITarget BaseTarget;

		public override bool precondition()
		{
			if(MyAction.myCommandActionController.currentActionNo != 21 &&
			   MyAction.myCommandActionController.currentActionNo != 20 &&
			   Context.currentUpDownObjInfo.currentUpDownObj != null && MyMovement.IsGround)
			{
				float dot = MathEx.clampedDot(vec3.AxisY, Context.MyGameObject.Transform.AxisY);

				// A threshold of 0.95 lets the up axis tilt about 18 degrees from world up.
				if(dot >= 0.95f)
				{
					return !isActive;
				}
			}
			return false;
		}

		protected override void activateOwn()
		{
			base.activateOwn();

			getTargetNormal();
			MyAction.movementController.setRootAxisY(vec3.AxisY);

			BaseTarget = Context.navigation.aiTarget.Clone();
		}

		protected virtual bool getTargetNormal()
		{
			Em3600UpDownObj upDownObj = Context.currentUpDownObjInfo.currentUpDownObj;

			if(upDownObj)
			{
				via.GameObject backgroundObj = upDownObj.baseTransObj;
				if(backgroundObj)
				{
					TargetNormal = backgroundObj.Transform.AxisZ; 
					vec3 targetPos = backgroundObj.Transform.Position;
					// The point is taken at the character's own height, so the approach stays
					// horizontal.
					targetPos.y = Context.MyGameObject.Transform.Position.y;
					TargetPos = targetPos;
					return true;
				}	
			}

			// With no object, TargetNormal and TargetPos keep their previous values.
			return false;
		}

		protected override bool processOwn()
		{
			return false;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

			Context.navigation.aiTarget = BaseTarget;
			Context.navigation.restartNavi();
			toSleep(1.0f);
		}
	}
}
