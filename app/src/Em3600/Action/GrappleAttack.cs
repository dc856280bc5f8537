/*
 * The attack played while a grapple holds the target. request maps the action code's Type to one
 * of nine motion tags. start picks the directive's attack conditions for the throw and mount types
 * and, for Cell, sets up a fall tracked from the start height; end restores ground adjustment. One
 * registered callback serves every tag: it homes the body, drags the owner toward the target and
 * manages the fall during Cell, and steers movement for all tags but Window and Drop. Strike
 * marking is cleared in request, started in start and ended in end.
 */
using app;
using app.Collision;
using app.Command;

namespace app.Em3600.Action
{
	public class GrappleAttack : Base
	{
		/// <summary>
		/// Same order as Grapple.Type, so one Type value names both the hold and its attack.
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

		public override int Category { get { return (int)Category_.GrappleAttack; } }
		public override int ID { get { return (int)Em3600Think.Action.GrappleAttack; } }
		public override uint commandID { get { return Em3600CommandID.GrappleAttack; } }

		public override bool isPermitToNext(ActionCode next)
		{
			// A return to GrappleCommon is always allowed; other follow-ups go to
			// base.isPermitToNext.
			if (next.No == (int)Em3600Think.Action.GrappleCommon) return true;

			return base.isPermitToNext(next);
		}

		public override bool request(ActionCode actionCode)
		{
			// Runs before the Type check, so marks are cleared even when an unknown Type makes
			// request return false.
			MyAction.clearStrikeMarked();

			switch (actionCode.Type)
			{
				case (int)Type.ThrowF:
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.ThrowAttackF,
						CommandID = commandID,
						RotateSpeed = 200.0f,
					};
					break;
				case (int)Type.Mount:
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.MountAttack,
						CommandID = commandID,
						RotateSpeed = 200.0f,
					};
					break;
				case (int)Type.MountFourLeg:
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.MountAttackFourLeg,
						CommandID = commandID,
						RotateSpeed = 200.0f,
					};
					break;
				// Cell, Drop, Floor, Floor_v1 and Window request with RotateSpeed 0; the other
				// types use 200.
				case (int)Type.Cell:
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.CellAttack,
						CommandID = commandID,
						RotateSpeed = 0.0f,
					};
					break;
				case (int)Type.Choke:
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.ChokeAttack,
						CommandID = commandID,
						RotateSpeed = 200.0f,
					};
					break;
				case (int)Type.Drop:
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.DropAttack,
						CommandID = commandID,
						RotateSpeed = 0.0f,
					};
					break;
				case (int)Type.Floor:
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.FloorAttack,
						CommandID = commandID,
						RotateSpeed = 0.0f,
					};
					break;
				case (int)Type.Floor_v1:
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.FloorAttackV1,
						CommandID = commandID,
						RotateSpeed = 0.0f,
					};
					break;
				case (int)Type.Window:
					RequestParam = new RequestActionParam
					{
						TagHash = Em3600ActionTag.WindowAttack,
						CommandID = commandID,
						RotateSpeed = 0.0f,
					};
					break;
				default:
					return false;
			}

			return requestAction();
		}

		/// <summary>
		/// Owner position at the start of a Cell attack. Its height is the reference for the fall
		/// check in the tag callback.
		/// </summary>
		private via.vec3 StartPos;

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			// Cell begins with falling on and ground adjustment off, and forces the FourLeg leg
			// state.
			if (actionCode.Type == (int)Type.Cell)
			{
				MyAction.movementController.IsFall = true;
				MyAction.movementController.IsAdjust = false;

				StartPos = Owner.Transform.Position;

				MyThink.currentLegState = Em3600Think.LegState.FourLeg;
			}

			switch (actionCode.Type)
			{
			    case (int)Type.ThrowF:
			        UseAttackConditionParam = MyThink.currentDirective.NormalModeParam.ThrowF;
			        break;
			    case (int)Type.Mount:
			        UseAttackConditionParam = MyThink.currentDirective.NormalModeParam.Mount;
			        break;
			    case (int)Type.MountFourLeg:
			        UseAttackConditionParam = MyThink.currentDirective.LastModeParam.MountFourLeg;
			        break;
			    // Null here makes the tag callback fall back to a homing speed of 200.
			    default:
			        UseAttackConditionParam = null;
			        break;
			}

			MyAction.startStrikeMarker();
		}

		public override void end()
		{
			base.end();
			// Turns ground adjustment back on for every type, undoing the Cell setup in start.
			MyAction.movementController.IsAdjust = true;
			MyAction.endStrikeMarker();
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.ThrowAttackF);
			param.Hashes.Add(Em3600ActionTag.MountAttack);
			param.Hashes.Add(Em3600ActionTag.MountAttackFourLeg);
			param.Hashes.Add(Em3600ActionTag.CellAttack);
			param.Hashes.Add(Em3600ActionTag.ChokeAttack);
			param.Hashes.Add(Em3600ActionTag.DropAttack);
			param.Hashes.Add(Em3600ActionTag.FloorAttack);
			param.Hashes.Add(Em3600ActionTag.FloorAttackV1);
			param.Hashes.Add(Em3600ActionTag.WindowAttack);

			param.Run = (arg) =>
			{
				//体の向きを更新
				updateHoming(200.0f);

				// Cell only: while IsGrappleLerp is set, each run moves the owner 0.5 units on the
				// horizontal plane toward a point 0.5 short of the target on the owner's side.
				// Example: with the target 3 units east, that point is 2.5 east and the owner
				// steps 0.5 east.
				if (arg.TagHash == Em3600ActionTag.CellAttack)
				{
					if (MyStatus.IsGrappleLerp)
					{
						//近づける
						float positionRate = 0.5f;

						{
							via.vec3 vec = MyThink.Target.Transform.Position - Owner.Transform.Position;
							vec.y = 0.0f;

							//ターゲットが見立てた球の半径
							float targetRad = 0.5f;
							via.vec3 targetPos = MyThink.Target.Transform.Position + (-MathEx.normalize(vec) * targetRad);
							via.vec3 cross = targetPos - Owner.Transform.Position;
							cross.y = 0.0f;

							Owner.Transform.Position += MathEx.normalize(cross) * positionRate;
						}
					}

					// start sets IsFall to true; this branch acts only on runs where it reads
					// false. A height change of 1.5 or more either way from StartPos re-enables
					// adjustment. For example, going from y 3.0 down to 1.2 is 1.8; a smaller
					// change, such as to 2.0, turns falling back on.
					if (MyAction.movementController.IsFall == false)
					{
						//落とす処理の発動
						float dist = StartPos.y - Owner.Transform.Position.y;

						if (via.math.abs(dist) >= 1.5f)
						{
							MyAction.movementController.IsAdjust = true;
						}
						else
						{
							MyAction.movementController.IsFall = true;
						}
					}
				}

				// Window and Drop leave movement untouched. Other tags steer with the attack's
				// command ID at the condition's HomingSpeed, or at 200 when no condition was
				// chosen.
				if (arg.TagHash != Em3600ActionTag.WindowAttack &&
				    arg.TagHash != Em3600ActionTag.DropAttack)
				{
					float homingSpeed = 200.0f;
					if (UseAttackConditionParam != null)
					{
						homingSpeed = UseAttackConditionParam.HomingSpeed;
					}

					//移動用
					updateMoveDirection(commandID, homingSpeed);
				}
			};
		}

		/// <summary>
		/// True only when the EnemyRayCastHolder singleton exists and its Target ray for this
		/// spawner reports no hit; a missing holder gives false.
		/// </summary>
		private bool isTargetRayCast()
		{
			CollisionSystem.HitResult hitResult = new CollisionSystem.HitResult();

			if (SingletonBehavior <EnemyRayCastHolder>.Instance != null &&
				SingletonBehavior<EnemyRayCastHolder>.Instance.isHit(Em3600RayCast.Hash.Target, MyAction.spawnerGUID, ref hitResult) == false)
			{
				return true;
			}

			return false;
		}
	}
}
