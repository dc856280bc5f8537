/*
 * Base for movement sub-goals. Each move step stores the navigation direction on the action
 * controller and, when no ground is found, installs a one-shot movement handler that warps the
 * character along the navigation path instead. doSetup must run first, because it fetches the
 * components and reads the context as the think object. calculateBodyDirection gives subclasses a
 * damped turn angle toward a direction.
 */
using via;
using app.AI.CommonGoal;
using app.Command;

namespace app.Em3000.Goal
{
	public class MoveBase : app.AI.CommonGoal.MoveToTarget
	{
		protected CommandRequester CommandRequester;
		protected ActionCode _ActionCode;
		protected Em3000Think MyThink;
		protected Em3000ActionController MyAction;
		protected MovementController MyMovement;

		protected override void doSetup()
		{
			base.doSetup();
			CommandRequester = GameObject.getComponent<CommandRequester>();
			MyAction = GameObject.getComponent<Em3000ActionController>();
			MyMovement = GameObject.getComponent<MovementController>();
			MyThink = (Em3000Think)(object)Context;
		}

		protected override void moveProcess(MoveInfo info)
		{
			if(null != MyAction)
			{
				MyAction.NavDirection = info.direction;
			}

			if (false == MyMovement.IsFoundGround)
			{
				MyMovement.Handler = handlerNoGround;
			}
		}

		protected float calculateBodyDirection(vec3 targetDirection)
		{
			targetDirection.y = 0.0f;
			targetDirection = MathEx.normalize(targetDirection);
			vec3 myDirection = GameObject.Transform.AxisZ;
			myDirection.y = 0.0f;
			myDirection = MathEx.normalize(myDirection);

			float lerpRate = 0.1f;

			float deltaAngle = via.math.rad2deg(MathEx.angle(myDirection, targetDirection, GameObject.Transform.AxisY));
			float angleAbs = via.math.abs(deltaAngle);

			// Wider gaps turn faster: 135 degrees or more turns all the way, 90 to 135 uses a rate
			// of 0.15, and anything smaller uses 0.05. For example, a 100-degree gap yields a
			// 15-degree turn.
			if (angleAbs >= 135.0f)
			{
				lerpRate = 1.0f;
			}
			else if (angleAbs >= 90.0f)
			{
				lerpRate *= 1.5f;
			}
			else
			{
				lerpRate *= 0.5f;
			}

			lerpRate = MathEx.clamp01(lerpRate);

			var resultAngle = via.math.lerp(0.0f, deltaAngle, lerpRate);
			return resultAngle;
		}
		/// <summary>
		/// After one warp the handler removes itself, so the correction covers a single movement
		/// update.
		/// </summary>
		private void handlerNoGround(vec3 deltaPos, Quaternion deltaRot)
		{
			// ナビメッシュ内だけ移動するように補正する。
			MyMovement.warp(calcPositionFixInNavigation(deltaPos), GameObject.Transform.Rotation);

			MyMovement.Handler = null;
		}

		/// <summary>
		/// Moves along the navigation direction by the length of this frame's delta, capped at the
		/// remaining distance to the destination. For example, a delta of 0.3 with 0.2 left moves
		/// 0.2.
		/// </summary>
		private vec3 calcPositionFixInNavigation(vec3 deltaPos)
		{
			var position = MyThink.GameObject.Transform.Position;

			float deltaLen = MathEx.length(deltaPos);
			float destLen = MathEx.distance(MyThink.navigation.currentDestination, MyThink.GameObject.Transform.Position);

			if (deltaLen >= destLen)
			{
				deltaLen = destLen;
			}

			vec3 calcDelta = MyThink.navigation.directionVector * deltaLen;

			position += calcDelta;

			return position;
		}
	}
}
