/*
 * Freezes the character's swing when the right-hand weapon's wall query reports a hit, stepping a
 * per-update state machine from CheckHit through SlowDown, Stop and End back to None. checkHit
 * records the hit point, normal and struck object and builds HandMatrix, which updateIK uses as
 * the right-hand IK target, weighted by Transition and carried over to the left hand through the
 * hands' relative pose. When the freeze ends, the struck object's RigidBodyDestruct is broken and
 * its AIMapEffectorController components are disabled. The base class calls initialize,
 * updateState and updateHistory from update, and updateIK from lateUpdate.
 */
using System;
using via;
using via.attribute;
using via.physics;
using via.motion;
using app.Collision;
using app.AI;
using app.Havok;

namespace app.Em2000.Action
{
	[UpdateOrder(40)]
	public class Em2000HitStopController : HitStopController
	{
		/// <summary>
		/// When set, updateState re-enters CheckHit by itself whenever no slow-down or stop is
		/// running and the IK weight has fully faded, without waiting for startCheck or a sequence
		/// track.
		/// </summary>
		private bool IsForceCheckHit = false;
		
		public bool isForceCheckHit
		{
			set { IsForceCheckHit = value; }
			get { return IsForceCheckHit; }
		}

		/// <summary>
		/// Runs on every update; until initWeapon finds a right-hand weapon, IsInitialize stays
		/// false and the attempt repeats on the next frame.
		/// </summary>
		protected override void initialize()
		{
			if (this.IsInitialize)
				return;

			if (initWeapon() == false)
				return;

			this.IsInitialize = true;
		}

		protected override void updateState()
		{
			if (IsForceCheckHit &&
				State != HitStopState.SlowDown &&
				State != HitStopState.Stop &&
				Transition <= 0f)
			{
				State = HitStopState.CheckHit;
			}

			switch (State)
			{
				case HitStopState.None:
					return;

				case HitStopState.CheckHit:
					// While checking, any IK weight left over from an earlier hit decays by 20%
					// per update and snaps to zero below 0.01.
					Transition *= 0.8f;
					if (Transition < 0.01f)
						Transition = 0f;

					if (checkHit())
					{
						// A hit restarts the slow-down from full speed and full IK weight.
						this.Speed = 1.0f;
						Timer = 0f;
						State = HitStopState.SlowDown;
						Transition = 1f;
					}
					break;

				case HitStopState.SlowDown:
					// Speed shrinks geometrically: from 1.0, 0.8^10 is about 0.107 and 0.8^11
					// about 0.086, so Stop is reached on the eleventh update, by which point
					// Transition has dropped to about 0.67.
					Speed *= 0.8f;
					Transition -= 0.03f;
					this.Motion.setMotionSpeed(Speed);
					if (Speed < 0.1f)
					{
						Timer = 0f;
						State = HitStopState.Stop;
					}
					break;

				case HitStopState.Stop:
					// The freeze is timed in real elapsed seconds, unlike the slow-down, which
					// counts updates, and ends just after 0.2 seconds.
					Timer += via.Application.ElapsedSecond;
					if (Timer > 0.2f)
					{
						Motion.setMotionSpeed(1f);
						State = HitStopState.End;

						{
							// The object captured by checkHit is broken at the stored hit position
							// and normal, with the right-hand weapon passed as the breaker.
							RigidBodyDestruct component = _StuckHitGameObject.getComponent<RigidBodyDestruct>();
							if ((bool)component)
							{
								component.setBreak(vec3.Zero, _StuckHitPosition, _StuckHitNormal, _EquipManager.equipWeaponRight.GameObject, BreakType.Normal);
							}
						}

						var emcs = Util.getComponentsInGameObjectOrChildren<AIMapEffectorController>(
							_StuckHitGameObject);
						foreach (var emc in emcs)
						{
							emc.setEnabled(false, true);
						}
					}
					break;

				case HitStopState.End:
					// Speed is reset here as well, because stopCheck can jump straight to End
					// while SlowDown has the motion slowed.
					Motion.setMotionSpeed(1f);
					Transition *= 0.8f;
					if (Transition < 0.01f)
						Transition = 0f;
					if (Transition <= 0f)
						State = HitStopState.None;
					break;
			}
		}

		protected override void updateHistory()
		{
			if (this.Weapon == null)
				return;
			_WepPosOld = _WepPos;
			_WepRotOld = _WepRot;
		}

		protected override void updateIK()
		{
			// No IK is applied while the weight is zero, which is the case outside a hit-stop.
			if (Transition <= 0f)
				return;

			// handL で相対変位を計算する
			mat4 hand2Matrix = MathEx.makeMatrixTRS(IkHandR.Joint2.Position, IkHandR.Joint2.Rotation, vec3.One);
			Quaternion rotationDedta = IkHandL.Joint2.Rotation * MathEx.inverse(IkHandR.Joint2.Rotation);
			vec3 localPosition = MathEx.multiply(MathEx.inverse(hand2Matrix), IkHandL.Joint2.Position);

			// The right hand is pulled toward HandMatrix, the pose fixed at the moment of impact,
			// in proportion to Transition.
			IkHandR.Transition = Transition;
			IkHandR.Target.Position = MathEx.getPosition(HandMatrix);
			IkHandR.Target.Rotation = MathEx.getRotation(HandMatrix);

			if (State != HitStopState.End)
			{
				// Outside End, small random offsets on the hip and on the hand target make the
				// body shake while the weapon is stuck.
				Joint j = this.GameObject.Transform.getJointByHash(HumanJoint.Hash.Hip);
				vec3 p = new vec3();
				p.x = Util.getRandF(-0.008f, 0.008f);
				p.y = Util.getRandF(-0.008f, 0.008f);
				p.z = Util.getRandF(-0.008f, 0.008f);
				vec3 jp = j.Position;
				j.Position = jp + p;
				vec3 offs = new vec3();
				offs.x = Util.getRandF(-0.01f, 0.01f);
				offs.y = Util.getRandF(-0.01f, 0.01f);
				offs.z = Util.getRandF(-0.01f, 0.01f);
				IkHandR.Target.Position = IkHandR.Target.Position + offs;
			}

			IkHandR.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
			IkHandR.IsDebugDraw = true;
			IkHandR.calc();
			// Rebuilt from the solved right hand so that the left-hand target below follows the
			// new pose.
			hand2Matrix = MathEx.makeMatrixTRS(IkHandR.Joint2.Position, IkHandR.Joint2.Rotation, vec3.One);

			// 残りはhandLで(脱臼するため結果が両手でズレる)
			Quaternion q = rotationDedta * IkHandR.Joint2.Rotation;
			vec3 pos = MathEx.multiply(hand2Matrix, localPosition);
			// Full weight is used because the left target already follows the weighted right-hand
			// result.
			IkHandL.Transition = 1f;
			IkHandL.Target.Position = pos;
			IkHandL.Target.Rotation = q;
			IkHandL.EffectorRotationType = IKBase.EffectorRotation.UseTargetRotation;
			IkHandL.IsDebugDraw = true;
			IkHandL.calc();
		}

		protected override bool checkHit()
		{
			if (this.Weapon == null)
				return false;

			if (this._WepHit == null)
				return false;

			AttackUserData aud = this._WepHit.getQueryData();

			if (aud == null)
				return false;

			bool result = false;

			// Only a wall query counts as a stuck hit; when just QueryHit is active the method
			// still returns false.
			if (aud.QueryHit.IsActive || aud.QueryWall.IsActive)
			{
				if (aud.QueryWall.IsActive)
				{
					_StuckHitPosition = aud.QueryWall.Position;
					_StuckHitNormal = aud.QueryWall.Normal;
					_StuckHitWeaponOfs = aud.QueryWall.AttackOffsetA;
					_StuckHitDirection = aud.QueryWall.Direction;
					float t = aud.QueryWall.LineRatio;
					_StuckHitGameObject = aud.QueryWall.DamageGameObject;
					MotionNodeCtrl node = Motion.getHighestWeightMotionNode(0);
					debug.infoLine("++HitStop: " + node.MotionName + " at " + node.Frame + " frame++");
				}
				else
				{
					return false;
				}

				_WepPos = this.Weapon.Transform.Position;
				_WepRot = this.Weapon.Transform.Rotation;

				// HandMatrix keeps the right hand's current rotation, but its translation becomes
				// the weapon position shifted by the gap between the hit point and where the
				// weapon offset sits under that hand pose; a gap of (0, 0, 0.1) gives the weapon
				// position plus (0, 0, 0.1).
				HandMatrix = MathEx.makeMatrixTRS(IkHandR.Joint2.Position, IkHandR.Joint2.Rotation, vec3.One);
				vec3 pos = MathEx.multiply(HandMatrix, _StuckHitWeaponOfs);
				vec3 posofs = _StuckHitPosition - pos;
				MathEx.setPosition(ref HandMatrix, _WepPos + posofs);

				result = true;
			}

			return result;
		}
	}
}
