/*
 * Plays this enemy's damage reactions and runs a fall sequence. request maps the damage type to a
 * motion tag, and for FallDamage it also writes the facing angle. start sets the leg state; for
 * the three fall types it also turns off gravity and automatic ending and arms the struggle and
 * fail timers. The Enter and Run handlers then step through the fall states: the loop moves the
 * owner down and rights it until it lands, then either slides along an edge or settles and raises
 * bEnd. end restores the movement settings changed here.
 */
using System;
using via;
using app.Command;
using app.Collision;


namespace app.Em3600.Action
{
	public class Damage : Base
	{
		public enum Type
		{
			TwoLegDamage = 0,
			FourLegDamage,
			FireDamage,
			FallDamage,
			FallDamageCell,
			FallDamageForce,
		}

		/// <summary>
		/// Cap for CurrentFallSpeed, which getFallVec adds to the position every frame, so it is a
		/// distance per frame; AddFallSpeed raises it by 0.5 per second, so from 0 it reaches the
		/// cap after 2 seconds.
		/// </summary>
		static readonly float MaxFallSpeed = 1f;
		float AddFallSpeed = 0.5f;
		float CurrentFallSpeed;

		TinyTimer StruggleTimer = new TinyTimer();
		/// <summary>
		/// Default only; start replaces it with the directive's FallDamageStruggleTime before
		/// arming StruggleTimer.
		/// </summary>
		float StruggleTime = 3f;
		/// <summary>
		/// Scaled by 1 - |dot(world Y, owner up)|, so an upright owner gets no offset and one
		/// square to a wall gets the full 1.5 upward.
		/// </summary>
		vec3 FallOffset = new vec3( 0, 1.5f, 0 );

		TinyTimer FailTimer = new TinyTimer();
		/// <summary>
		/// Seconds allowed in DamageFallLoop; when FailTimer expires, the fall is ended even if no
		/// ground was reached.
		/// </summary>
		float FailTime = 15f;


		/// <summary>
		/// Slide path set on landing on a TaSlide surface and read in DamageFallSlide.
		/// </summary>
		vec3 SlideDir;
		vec3 SlideEndPos;
		vec3 SlideStartPos;


		/// <summary>
		/// Landing position, pushed out of terrain when the collision system exists; DamageFallEnd
		/// eases the owner toward it.
		/// </summary>
		vec3 FallEndSlidePos;

		/// <summary>
		/// Peak speed multiplier at the start of the struggle loop, eased down to 1.0 as
		/// StruggleTimer runs.
		/// </summary>
		static readonly float FallStruggleLoopMaxSpeed = 1.2f;

		/// <summary>
		/// Chooses the forward axis instead of the cross product as the righting axis in
		/// updateFallLoop.
		/// </summary>
		bool IsCell = false;

		/// <summary>
		/// Multiplier applied in getCurrentRankMotionSpeed.
		/// </summary>
		float CurrentMotionSpeed = 1f;

		int CurrentType;



		public override int Category
		{
			get
			{
				return 3;
			}
		}


		public override int ID
		{
			get
			{
				return 16;
			}
		}


		public override uint commandID
		{
			get
			{
				return Em3600CommandID.Damage;
			}
		}


		public override void setup( GameObject owner, CommandActionController actionController )
		{
			base.setup( owner, actionController );
		}


		public override bool request( ActionCode actionCode )
		{
			switch( actionCode.Type )
			{
				case (int)Type.TwoLegDamage :
					RequestParam = new CommandAction.RequestActionParam()
					{
						TagHash = Em3600ActionTag.TwoLegDamage,
						CommandID = commandID,
						RotateSpeed = 200,
						InterpolationFrame = 5,
					};
					break;

				case (int)Type.FourLegDamage :
					// Blends over 10 interpolation frames; every other type uses 5.
					RequestParam = new CommandAction.RequestActionParam()
					{
						TagHash = Em3600ActionTag.FourLegDamage,
						CommandID = commandID,
						RotateSpeed = 200,
						InterpolationFrame = 10,
					};
					break;

				case (int)Type.FireDamage :
					RequestParam = new CommandAction.RequestActionParam()
					{
						TagHash = Em3600ActionTag.FireDamage,
						CommandID = commandID,
						RotateSpeed = 200,
						InterpolationFrame = 5,
					};
					break;

				case (int)Type.FallDamage :
				{
					// Angle of the owner's forward from world Y, measured about the owner's up
					// axis, given to the motion in degrees before the fall motion is requested.
					float ang = MathEx.angle( vec3.AxisY, Owner.Transform.AxisZ, Owner.Transform.AxisY );
					ang = math.rad2deg( ang );
					MotionMgr.setFloatToMotionVariable( Em3600Hash.Variables.fWorldAngle, ang );

					RequestParam = new CommandAction.RequestActionParam()
					{
						TagHash = Em3600ActionTag.FallDamage,
						CommandID = commandID,
						RotateSpeed = 200,
						InterpolationFrame = 5,
					};
					break;
				}
				
				case (int)Type.FallDamageCell :
					RequestParam = new CommandAction.RequestActionParam()
					{
						TagHash = Em3600ActionTag.FallDamageCell,
						CommandID = commandID,
						RotateSpeed = 200,
						InterpolationFrame = 5,
					};
					break;

				case (int)Type.FallDamageForce :
					RequestParam = new CommandAction.RequestActionParam()
					{
						TagHash = Em3600ActionTag.FallDamageForce,
						CommandID = commandID,
						RotateSpeed = 200,
						InterpolationFrame = 5,
					};
					break;

				default :
					// Unknown types return false without calling requestAction and leave
					// RequestParam unchanged.
					return false;
			}

			return requestAction();
		}




		public override void start( ActionCode actionCode )
		{
			base.start( actionCode );

			CurrentType = actionCode.Type;
			IsAutoActionEnd = true; // Action stopped when state reached.

			// Settings for falling
			if( actionCode.Type == (int)Type.FallDamage ||
				actionCode.Type == (int)Type.FallDamageCell || 
				actionCode.Type == (int)Type.FallDamageForce )
			{
				// Falls end through the handlers, and updateFallLoop moves and rotates the owner
				// itself, so gravity, ground alignment and the controller's rotation update are
				// switched off.
				IsAutoActionEnd = false;
				CurrentFallSpeed = 0f;
				MyAction.movementController.IsUseGravity = false;
				MyAction.movementController.IsVerticalToGround = false;
				MyAction.movementController.IsUpdateRotation = false;

				// The dot product is 1 when upright, 0 on a vertical wall and -1 upside down; at
				// or below CellCheckRate the fall counts as IsCell.
				float dot = MathEx.clampedDot( vec3.AxisY, Owner.Transform.AxisY );
				if( dot <= Em3600ActionController.CellCheckRate )
				{
					IsCell = true;
				}
				else
				{
					IsCell = false;
				}

				float ady = math.abs( dot );
				// Same formula as at the end of updateFallLoop; for example, a dot of 0.6 gives
				// 1.5 × 0.4 = 0.6 upward.
				MyAction.movementController.FallCheckOffset = FallOffset * ( 1 - ady );

				// Clears the end and slide flags before the fall states read them.
				MotionMgr.setBoolToMotionFsmVariable(
					Em3600Hash.Variables.bEnd,
					false,
					0,
					false
				);
				MotionMgr.setBoolToMotionFsmVariable(
					Em3600Hash.Variables.bSlideLeft,
					false,
					0,
					false
				);
				MotionMgr.setBoolToMotionFsmVariable(
					Em3600Hash.Variables.bSlideRight,
					false,
					0,
					false
				);

				var directive = MyThink.currentDirective;
				StruggleTime = directive.MyDamageParam.FallDamageStruggleTime;
				StruggleTimer.@set( StruggleTime, false, TinyTimer.Mode.Up );

				// Both timers count up from here; FailTimer is checked only in DamageFallLoop and
				// StruggleTimer only in the struggle loop.
				FailTimer.@set( FailTime, false, TinyTimer.Mode.Up );
			}


			// Needed to avoid incorrect transition.
			switch( CurrentType )
			{
				// FallDamageCell and FallDamageForce have no case here and leave the leg state
				// unchanged.
				case (int)Type.FallDamage :
				{
					MyThink.currentLegState = Em3600Think.LegState.FourLeg;
					break;
				}

				case (int)Type.FireDamage :
				case (int)Type.TwoLegDamage :
				{
					MyThink.currentLegState = Em3600Think.LegState.TwoLeg;
					break;
				}

				// Stays four-legged only when the damage motion number is at or above
				// DamageLFourLegRunMotIDBase.
				case (int)Type.FourLegDamage :
				{
					var kind = MotionMgr.getIntegerFromMotionVariable( Em3600Hash.Variables.iDamageTypeNo );
					if( kind >= Em3600ActionController.DamageLFourLegRunMotIDBase )
					{
						MyThink.currentLegState = Em3600Think.LegState.FourLeg;
					}
					else
					{
						MyThink.currentLegState = Em3600Think.LegState.TwoLeg;
					}
					break;
				}
			}
		}




		public override void end()
		{
			base.end();

			// Runs for every damage type, restoring gravity, adjustment and a zero ground-check
			// offset.
			MyAction.movementController.IsUseGravity = true;
			MyAction.movementController.IsAdjust = true;
			MyAction.movementController.FallCheckOffset = vec3.Zero;
		}




		public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
		{
			param.Hashes.Add( Em3600ActionTag.TwoLegDamage );
			param.Hashes.Add( Em3600ActionTag.FourLegDamage );
			param.Hashes.Add( Em3600ActionTag.FallDamage );
			param.Hashes.Add( Em3600ActionTag.FallDamageCell );
			param.Hashes.Add( Em3600ActionTag.FallDamageForce );
			param.Hashes.Add( Em3600Hash.MotionStateTag.DamageFallStart );
			param.Hashes.Add( Em3600Hash.MotionStateTag.DamageFallLoop );
			param.Hashes.Add( Em3600Hash.MotionStateTag.DamageFallSlide );
			param.Hashes.Add( Em3600Hash.MotionStateTag.DamageFallEnd );
			param.Hashes.Add( Em3600Hash.MotionStateTag.DamageFallStruggleLoop );
			param.Hashes.Add( Em3600Hash.MotionStateTag.DamageFallStruggleEnd );

			param.Enter = ( MotionDelegate.HandlerArg arg ) =>
			{
				if( arg.TagHash == Em3600Hash.MotionStateTag.DamageFallLoop )
				{
					// Hands vertical movement to updateFallLoop by turning adjustment off and
					// marking the controller as falling.
					MyAction.movementController.IsAdjust = false;
					MyAction.movementController.IsFall = true;
				}

				if( arg.TagHash == Em3600Hash.MotionStateTag.DamageFallEnd )
				{
					// bEnd, raised in the loop by landing or by FailTimer, is cleared on entering
					// DamageFallEnd.
					MotionMgr.setBoolToMotionFsmVariable(
						Em3600Hash.Variables.bEnd,
						false,
						0,
						false
					);
				}

				if( arg.TagHash == Em3600Hash.MotionStateTag.DamageFallSlide ||
					arg.TagHash == Em3600Hash.MotionStateTag.DamageFallStruggleLoop )
				{
					// Slide flags are cleared on entering a slide or the struggle loop, so the
					// StruggleTimer branch can raise one again.
					MotionMgr.setBoolToMotionFsmVariable(
						Em3600Hash.Variables.bSlideLeft,
						false,
						0,
						false
					);
					MotionMgr.setBoolToMotionFsmVariable(
						Em3600Hash.Variables.bSlideRight,
						false,
						0,
						false
					);

					if( arg.TagHash == Em3600Hash.MotionStateTag.DamageFallStruggleLoop )
					{
						// The struggle starts at the 1.2 peak, and Run eases it down.
						CurrentMotionSpeed = FallStruggleLoopMaxSpeed;
					}
				}
			};


			param.Run = ( MotionDelegate.HandlerArg arg ) =>
			{
				// The move direction is updated in every tagged state, before the state-specific
				// work.
				updateMoveDirection( commandID, 200 );

				if( arg.TagHash == Em3600Hash.MotionStateTag.DamageFallLoop )
				{
					updateFallLoop();
					// Once 15 seconds pass in the loop, the fall is forced to finish: falling is
					// turned off, adjustment is turned on and bEnd is raised.
					if( FailTimer.checkUpdate() )
					{
						MyAction.movementController.IsFall = false;
						MyAction.movementController.IsAdjust = true;
						MotionMgr.setBoolToMotionFsmVariable(
							Em3600Hash.Variables.bEnd,
							true,
							0,
							false
						);
					}
				}
				else if( arg.TagHash == Em3600Hash.MotionStateTag.DamageFallSlide )
				{
					// Position follows the motion's normalized time, so 0.5 places the owner
					// halfway from SlideStartPos to SlideEndPos.
					Owner.Transform.Position = vector.lerp( SlideStartPos, SlideEndPos, MotionMgr.getMotionNormalizedTime() );

					// Target rotation faces the slide direction with world Y up, blended at 3 ×
					// elapsed seconds, about 0.05 per frame at 60 fps.
					mat4 m = MathEx.makeMatrixXY( MathEx.normalize( SlideDir ), vec3.AxisY, new vec3() );
					Quaternion rot = MathEx.getRotation( m );
					float factor = MathEx.clamp01( 3f * Application.ElapsedSecond );
					Owner.Transform.Rotation = quaternion.slerp( Owner.Transform.Rotation, rot, factor );
				}
				else if( arg.TagHash == Em3600Hash.MotionStateTag.DamageFallEnd )
				{
					// Eases toward the landing position by 10 × elapsed seconds of the remaining
					// gap each frame, clamped to 1.
					Owner.Transform.Position = vector.lerp(
						Owner.Transform.Position, 
						FallEndSlidePos,
						MathEx.clamp01( 10f * Application.ElapsedSecond )
					);
				}
				else if( arg.TagHash == Em3600Hash.MotionStateTag.DamageFallStruggleLoop )
				{
					float currentRatio = StruggleTimer.timerRatio;
					// Speed falls linearly with the timer ratio: 0 gives 1.2, 0.5 gives 1.1 and 1
					// gives 1.0.
					CurrentMotionSpeed = FallStruggleLoopMaxSpeed + ( 1f - FallStruggleLoopMaxSpeed ) * currentRatio;
					if( StruggleTimer.checkUpdate() )
					{
						MotionMgr.setMotionPlaySpeed( 1f );

						// Slides away from the wall side: a left wall raises bSlideRight, and
						// anything else raises bSlideLeft.
						if( MyAction.IsLeftWall )
						{
							MotionMgr.setBoolToMotionFsmVariable(
								Em3600Hash.Variables.bSlideRight,
								true,
								0,
								false
							);
						}
						else
						{
							MotionMgr.setBoolToMotionFsmVariable(
								Em3600Hash.Variables.bSlideLeft,
								true,
								0,
								false
							);
						}
					}
				}
				else if( arg.TagHash == Em3600Hash.MotionStateTag.DamageFallStruggleEnd )
				{
					// Ends only once the struggle-end motion has finished.
					if( MotionMgr.isMotionEnd() )
					{
						isActionEnd = true;
					}
				}
			};


			param.Exit = ( MotionDelegate.HandlerArg arg ) =>
			{
			};
		}




		/// <summary>
		/// Scales the base rank speed by CurrentMotionSpeed; for example, 1.2 at the start of the
		/// struggle loop gives 20% faster motion.
		/// </summary>
		protected override float getCurrentRankMotionSpeed()
		{
			return base.getCurrentRankMotionSpeed() * CurrentMotionSpeed;
		}




		/// <summary>
		/// Per-frame work in DamageFallLoop: restore upright settings once falling stops, check for
		/// landing, move the owner down and turn its up axis toward world Y.
		/// </summary>
		void updateFallLoop()
		{
			// IsFall can be cleared by FailTimer in Run; then adjustment and the controller's
			// rotation update return, with world Y as the root axis.
			if( !MyAction.movementController.IsFall )
			{
				MyAction.movementController.IsAdjust = true;
				MyAction.movementController.setRootAxisY( vec3.AxisY );
				MyAction.movementController.IsUpdateRotation = true;
			}

			// Falling complete judgment
			if( MyAction.movementController.IsGround )
			{
				// Landing on a TaSlide surface starts a slide; the edge direction is searched from
				// the current position with length 3, width 0.5 and at most 8 steps.
				if( (MyAction.movementController.FallHitMaterialAttribute & app.Collision.CollisionSystem.Attribute.TaSlide) != 0 )
				{
					vec3 pos = Owner.Transform.Position;
					float len = 3;
					float checkWidth = 0.5f;
					int slideFindLimit = 8;
					SlideDir = app.Collision.Space.findEdgeDirection(
						pos,
						len,
						checkWidth,
						slideFindLimit,
						app.Collision.CollisionSystem.Filter.TerrainCheckCharacter,
						-1f
					);

					// The end point lies one unit past the found vector: SlideDir (2, 0, 0) gives
					// pos + (3, 0, 0).
					SlideEndPos = pos + SlideDir + MathEx.normalize( SlideDir ) * 1f;
					SlideStartPos = pos;

					// Side comes from the flattened right axis: a slide direction on the right
					// side, or square to it, raises bSlideLeft; otherwise bSlideRight is raised.
					vec3 vec = Owner.Transform.AxisX;
					vec.y = 0;
					float dotX = MathEx.clampedDot( vec, SlideDir );
					if( dotX >= 0 )
					{
						MotionMgr.setBoolToMotionFsmVariable(
							Em3600Hash.Variables.bSlideLeft,
							true,
							0,
							false
						);
					}
					else
					{
						MotionMgr.setBoolToMotionFsmVariable(
							Em3600Hash.Variables.bSlideRight,
							true,
							0,
							false
						);
					}

					CurrentFallSpeed = 0f;
				}
				else
				{
					// Any other landing settles: the position is pushed out of terrain within 1.5
					// when the collision system exists, then bEnd is raised.
					FallEndSlidePos = Owner.Transform.Position;
					if( SingletonBehavior<CollisionSystem>.Instance != null )
					{
						FallEndSlidePos = SingletonBehavior<CollisionSystem>.Instance.resolvePenetration(
							Owner.Transform.Position,
							1.5f,
							app.Collision.CollisionSystem.Filter.TerrainCheckDefault
						);
					}

					MotionMgr.setBoolToMotionFsmVariable(
						Em3600Hash.Variables.bEnd,
						true,
						0,
						false
					);
				}
			}

			// Pos update
			vec3 fallVec = getFallVec();
			// The downward move is applied every frame, including the frame that detects landing.
			Owner.Transform.Position += fallVec;

			// Rotation update
			vec3 axis = vector.cross( Owner.Transform.AxisY, vec3.AxisY );
			// The cross product of owner up and world up is the axis that tilts one onto the
			// other; it shrinks to zero as they become parallel or opposite, and in the IsCell
			// case the forward axis is used instead.
			if( IsCell )
			{
				axis = Owner.Transform.AxisZ;
			}

			float ang = MathEx.angle( Owner.Transform.AxisY, vec3.AxisY, axis );
			// Rotation about that axis, pivoting 0.2 along the owner's up axis above its position,
			// is combined with the world matrix and blended in at 3 × elapsed seconds.
			mat4 m = MathEx.makeMatrixAxisAnglePosition(
				axis,
				ang,
				Owner.Transform.Position + Owner.Transform.AxisY * 0.2f
			);

			mat4 m2 = Owner.Transform.WorldMatrix * m;
			float factor = MathEx.clamp01( 3f * Application.ElapsedSecond );
			Owner.Transform.Rotation = quaternion.slerp( Owner.Transform.Rotation, MathEx.getRotation( m2 ), factor );

			// Update offset value of ground collision detection
			float dot = MathEx.clampedDot( vec3.AxisY, Owner.Transform.AxisY );
			float ady = math.abs( dot );
			// The offset is recomputed as the owner rights itself and shrinks toward 0 once it is
			// upright.
			MyAction.movementController.FallCheckOffset = FallOffset * ( 1 - ady );
		}




		/// <summary>
		/// Accelerates by AddFallSpeed per second up to MaxFallSpeed and returns that amount as a
		/// straight-down displacement.
		/// </summary>
		vec3 getFallVec()
		{
			CurrentFallSpeed += AddFallSpeed * Application.ElapsedSecond;
			if( CurrentFallSpeed > MaxFallSpeed )
			{
				CurrentFallSpeed = MaxFallSpeed;
			}

			return -vec3.AxisY * CurrentFallSpeed;
		}
	}
}
