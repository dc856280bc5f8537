/*
 * Aerial thrust grapple. A request clears attack state for grappling, sets up a safe-space search
 * by direction and position, and starts a synced grapple named AerialThrust from enemy to player
 * against Target. isPermitToNext blocks any following action until isActionEnd is set.
 */
using app;
using via;
using via.motion;

namespace app.Em4100.Action
{
	/// <summary>
	/// グラップル
	/// </summary>
	public class Grapple : Base
	{
		public enum Type
		{
			Thrust,
		}

	    public override int ID { get { return 23; } }
		public override int Category { get { return 4; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return this.isActionEnd;
		}

		/// <summary>
		/// アクションをリクエストします
		/// </summary>
		/// <param name="actionCode">アクションコード</param>
		public override bool request(ActionCode actionCode)
		{
			this.myActionController.clearAttackToGrapple();

			this.myActionController.enemyGrapple.setupSafeSpaceParam(
			GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition,
			1.0F, 0.5F,
			new via.vec3(0.0F, 0.0F, 3.0F),
			new via.vec3(0.0F, 0.0F, -0.5F),
			math.PI,
			GrappleBase.SafeSpaceParam.BaseObjectType.Default
			);
		    return requestGrapple(Target, "AerialThrust", EnemyGrappleBase.GrappleStartType.Sync, InterpolationMode.SPHERICAL_INTERPOLATION, GrappleBase.ConstModeType.EnemyToPlayer, true);
		}
	}
}
