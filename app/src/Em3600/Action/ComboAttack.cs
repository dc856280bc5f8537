/*
 * Runs a multi-hit combo driven by the motion state machine. start resets the hit counter, clears
 * bEnd and captures the current target. The Enter handler counts Combo states, raises bEnd once
 * the count passes MaxComboNum, and ends the action on ComboEnd. Each state entry pushes the
 * target's angle and distance into state-machine variables, while the Run handler turns the owner
 * toward the live target and applies forward steps.
 */
using System;
using via;
using app.Command;


namespace app.Em3600.Action
{
	public class ComboAttack : Base
	{
		/// <summary>
		/// Limit compared with CurrentComboNum in the Enter handler; start resets the counter to 0.
		/// </summary>
		int MaxComboNum = 3;
		int CurrentComboNum;

		/// <summary>
		/// Turn rate for homing: the slerp factor is HomingSpeed times elapsed seconds, clamped to
		/// 1, so at 0.02 s per frame each frame closes 2% of the remaining turn.
		/// </summary>
		float HomingSpeed = 1f;

		/// <summary>
		/// Captured in start and used for the angle and distance variables, while Run homes on
		/// MyThink.Target as it is each frame.
		/// </summary>
		GameObject AttackTarget;


		public override int Category
		{
			get
			{
				return 2;
			}
		}


		public override int ID
		{
			get
			{
				return 15;
			}
		}


		public override uint commandID
		{
			get
			{
				return Em3600CommandID.ComboAttack;
			}
		}


		public override bool request( ActionCode actionCode )
		{
			MyAction.clearStrikeMarked();
			RequestParam = new CommandAction.RequestActionParam()
			{
				TagHash = Em3600ActionTag.ComboAttack,
				CommandID = commandID,
			};
			return requestAction();
		}




		public override void start( ActionCode actionCode )
		{
			base.start( actionCode );
			IsAutoActionEnd = false; // Cancel the auto action end flagged by the base class.

			// Clears bEnd, which the Enter handler raises later to leave the combo.
			MotionMgr.setBoolToMotionFsmVariable(
				Em3600Hash.Variables.bEnd,
				false,
				0,
				false
			);

			AttackTarget = MyThink.Target;
			setTargetInfoVariables();

			CurrentComboNum = 0;

			UseAttackConditionParam = MyThink.currentDirective.NormalModeParam.Combo;

			MyAction.startStrikeMarker();
		}




		public override void end()
		{
			base.end();
			MyAction.endStrikeMarker();
		}




		public override void registerProcess( MotionDelegate.AddTagHandlerParam param )
		{
			param.ExitMode = MotionDelegate.ExitModeEnum.TransitionOfMotion;
			param.Hashes.Add( Em3600ActionTag.ComboAttack );
			param.Hashes.Add( Em3600Hash.MotionStateTag.Combo );
			param.Hashes.Add( Em3600Hash.MotionStateTag.ComboEnd );
			param.Enter = ( MotionDelegate.HandlerArg arg ) =>
			{
				ForwardStepFlag = false;
				setTargetInfoVariables();
				// The check comes before the increment: Combo entries raise the count to 1, 2, 3,
				// then 4, and the next tagged state entry after the fourth sees 4 > 3 and sets
				// bEnd.
				if( CurrentComboNum > MaxComboNum )
				{
					MotionMgr.setBoolToMotionFsmVariable(
						Em3600Hash.Variables.bEnd,
						true,
						0,
						false
					);
				}
				// start turned automatic ending off, so this flag is the end path shown here.
				if( arg.TagHash == Em3600Hash.MotionStateTag.ComboEnd )
				{
					isActionEnd = true;
				}
				if( arg.TagHash == Em3600Hash.MotionStateTag.Combo )
				{
					CurrentComboNum++;
				}
			};
			param.Run = ( MotionDelegate.HandlerArg arg ) =>
			{
				// Homing happens only while the status allows it; the forward step below runs
				// either way.
				if( MyStatus.IsHomingable )
				{
					if( MyThink.Target )
					{
						// Turn toward the target object
						var dir = MathEx.normalize( MyThink.Target.Transform.Position - Owner.Transform.Position );
						var factor = MathEx.clamp01( HomingSpeed * Application.ElapsedSecond );
						// Arc from the current forward axis to the target direction, applied on
						// top of the current rotation.
						var rot = quaternion.makeRotationArc( Owner.Transform.AxisZ, dir );
						var rot2 = Owner.Transform.Rotation * rot;
						Owner.Transform.Rotation = quaternion.slerp( Owner.Transform.Rotation, rot2, factor );
					}
				}
				updateForwardStep( UseAttackConditionParam );
			};
		}




		void setTargetInfoVariables()
		{
			// With no target, the two variables keep their previous values.
			if( AttackTarget )
			{
				// Calculation of front direction and target direction
				var dir = MathEx.normalize( AttackTarget.Transform.Position - Owner.Transform.Position );
				// Angle between forward and the target direction, measured with world Y as the
				// axis and converted to degrees for the state machine.
				var ang = MathEx.angle( Owner.Transform.AxisZ, dir, vec3.AxisY );
				ang = math.rad2deg( ang );
				MotionMgr.setFloatToMotionFsmVariable(
					Em3600Hash.Variables.fTargetAngle,
					ang,
					0,
					false
				);

				// Calculated the distance from front to target
				var dist = MathEx.distance( AttackTarget.Transform.Position, Owner.Transform.Position );
				MotionMgr.setFloatToMotionFsmVariable(
					Em3600Hash.Variables.fTargetDist,
					dist,
					0,
					false
				);
			}
		}
	}
}
