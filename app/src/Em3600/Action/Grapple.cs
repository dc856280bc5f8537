/*
 * Starts Em3600's grab sequences against its target. request turns the action code's Type into a
 * named grapple. Most types first set a safe-space check on the owner's GrappleBase component,
 * fetched in setup, then call requestGrapple or requestGrappleCustom with that name. Once running,
 * the grapple blocks a direct switch to GrappleAttack and otherwise lets the next action in only
 * after isActionEnd is set. Its Type order matches GrappleAttack.Type.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	public class Grapple : Base
	{
		/// <summary>
		/// Values arrive as actionCode.Type. Floor and Floor_v1 share one grapple name.
		/// </summary>
		public enum Type
		{
			ThrowF,
			Mount,
			MountFourLeg,
			Cell,
			Choke,
			Drop,
			Floor,
			Floor_v1,
			Window,
		}

		private GrappleBase MyGrapple;

		public override int ID { get { return (int)Em3600Think.Action.GrappleCommon; } }
		public override int Category { get { return (int) Category_.GrapplePhysical; } }

		public override void setup(via.GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);

			// Cached once at setup. request calls setupSafeSpaceParam on it, so setup has to run
			// before request.
			MyGrapple = owner.getComponent<GrappleBase>();
		}

		public override bool isPermitToNext(ActionCode next)
		{
			// GrappleAttack can never follow directly. Everything else waits for isActionEnd, and
			// base.isPermitToNext is not consulted.
			if (next.No == (int)Em3600Think.Action.GrappleAttack) return false;

			return isActionEnd;
		}

		public override bool request(ActionCode actionCode)
		{
			switch (actionCode.Type)
			{
				// Throw from the front: a full-circle safe-space check 3 units ahead, with the
				// constraint running from player to enemy.
				case (int)Type.ThrowF:
					MyGrapple.setupSafeSpaceParam(
						GrappleBase.SafeSpaceParam.FindType.Position,
						0.3f, //bodyRadius
						0.7f, //weaponRadius
						via.vec3.AxisZ * 3.0f, //checkPos
						via.vec3.Zero, //checkRadian
						via.math.PI2, //checkSize
						GrappleBase.SafeSpaceParam.BaseObjectType.Default
					);

					return requestGrapple(
						Target,
						"ThrowF",
						EnemyGrappleBase.GrappleStartType.Sync,
						via.motion.InterpolationMode.Linear,
						GrappleBase.ConstModeType.PlayerToEnemy,
						true
					);
				// Mount and MountFourLeg share the same half-circle check 0.5 ahead. They are the
				// only types whose constraint runs from enemy to player.
				case (int)Type.Mount:
					MyGrapple.setupSafeSpaceParam(
						GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition,
						0.3f, //bodyRadius
						0.7f, //weaponRadius
						via.vec3.AxisZ * 0.5f, //checkPos
						via.vec3.AxisZ * -1.0f, //checkRadian
						via.math.deg2rad(180.0f), //checkSize
						GrappleBase.SafeSpaceParam.BaseObjectType.Default
					);

					return requestGrapple(
						Target,
						"Mount",
						EnemyGrappleBase.GrappleStartType.Sync,
						via.motion.InterpolationMode.Linear,
						GrappleBase.ConstModeType.EnemyToPlayer,
						true
					);
				case (int)Type.MountFourLeg:
					MyGrapple.setupSafeSpaceParam(
						GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition,
						0.3f, //bodyRadius
						0.7f, //weaponRadius
						via.vec3.AxisZ * 0.5f, //checkPos
						via.vec3.AxisZ * -1.0f, //checkRadian
						via.math.deg2rad(180.0f), //checkSize
						GrappleBase.SafeSpaceParam.BaseObjectType.Default
					);

					return requestGrapple(
						Target,
						"MountFourLeg",
						EnemyGrappleBase.GrappleStartType.Sync,
						via.motion.InterpolationMode.Linear,
						GrappleBase.ConstModeType.EnemyToPlayer,
						true
					);
				// Cell checks relative to the player object rather than the default base. It uses
				// the custom request to turn off slope adjustment, position lerping on both sides
				// and end casting.
				case (int)Type.Cell:
					MyGrapple.setupSafeSpaceParam(
						GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition,
						0.3f, //bodyRadius
						0.7f, //weaponRadius
						via.vec3.AxisZ * 3.0f, //checkPos
						via.vec3.AxisZ * -1.5f, //checkRadian
						via.math.PI2, //checkSize
						GrappleBase.SafeSpaceParam.BaseObjectType.Player
					);

					return requestGrappleCustom(Target, "Cell",
						delegate(EnemyGrappleBase.RequestParam param)
						{
							param.interpolationMode = via.motion.InterpolationMode.Linear;
							param.ConstMode = GrappleBase.ConstModeType.PlayerToEnemy;
							param.IsSlopeAdjust = false;

							param.ownerStartInfo.isNonePosLerp = true;
							param.targetStartInfo.isNonePosLerp = true;

							param.IsEndCast = false;
						}
					);
				case (int)Type.Choke:
					MyGrapple.setupSafeSpaceParam(
						GrappleBase.SafeSpaceParam.FindType.DirectionAndPosition,
						0.3f, //bodyRadius
						0.7f, //weaponRadius
						via.vec3.AxisZ * 2.0f, //checkPos
						via.vec3.AxisZ * -0.3f, //checkRadian
						via.math.deg2rad(180.0f), //checkSize
						GrappleBase.SafeSpaceParam.BaseObjectType.Default
					);

					return requestGrapple(
						Target,
						"Choke",
						EnemyGrappleBase.GrappleStartType.Sync,
						via.motion.InterpolationMode.Linear,
						GrappleBase.ConstModeType.PlayerToEnemy,
						true
					);

				// Drop, Floor and Window set no safe-space check. Drop also leaves IsEndCast as
				// the request parameters supply it.
				case (int)Type.Drop:
					return requestGrappleCustom(Target, "Drop",
						delegate(EnemyGrappleBase.RequestParam param)
						{
							param.interpolationMode = via.motion.InterpolationMode.Linear;
							param.ConstMode = GrappleBase.ConstModeType.PlayerToEnemy;
							param.IsSlopeAdjust = false;

							param.ownerStartInfo.isNonePosLerp = true;
							param.targetStartInfo.isNonePosLerp = true;
						}
					);
				// Both floor types use the Floor grapple name; only GrappleAttack tells them
				// apart.
				case (int)Type.Floor:
				case (int)Type.Floor_v1:
					return requestGrappleCustom(Target, "Floor",
						delegate(EnemyGrappleBase.RequestParam param)
						{
							param.interpolationMode = via.motion.InterpolationMode.Linear;
							param.ConstMode = GrappleBase.ConstModeType.PlayerToEnemy;
							param.IsSlopeAdjust = false;

							param.ownerStartInfo.isNonePosLerp = true;
							param.targetStartInfo.isNonePosLerp = true;

							param.IsEndCast = false;
						}
					);

				case (int)Type.Window:
					return requestGrappleCustom(Target, "Window",
						delegate(EnemyGrappleBase.RequestParam param)
						{
							param.interpolationMode = via.motion.InterpolationMode.Linear;
							param.ConstMode = GrappleBase.ConstModeType.PlayerToEnemy;
							param.IsSlopeAdjust = false;

							param.ownerStartInfo.isNonePosLerp = true;
							// Window is the only type that still lerps the target's start
							// position.
							param.targetStartInfo.isNonePosLerp = false;

							param.IsEndCast = false;
						}
					);
			}

			// Any Type outside the enum starts nothing and reports failure.
			return false;
		}
	}
}
