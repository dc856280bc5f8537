/*
 * Upright strafing walk whose fWalkSpeed motion variable ramps from 0 toward the Normal-mode
 * MoveSpeedRate. In Normal mode, start records the target and resets the ramp. The tag callback
 * advances the ramp each frame and also updates body and move direction, and end puts fWalkSpeed
 * back to 0.
 */
using app;
using app.Command;

namespace app.Em3600.Action
{
	public class TwoLegStrafeMove : Move
	{
		/// <summary>
		/// Ramp target and progress. Both change only when start runs in Normal mode, so in other
		/// modes they keep their last values, 0 at first.
		/// </summary>
		private float TargetBlendRate;
		private float Time;

		public override int ID { get { return (int)Em3600Think.Action.TwoLegStrafeMove; } }
		public override uint commandID { get { return Em3600CommandID.TwoLegStrafeMove; } }

		public override bool request(ActionCode actionCode)
		{
			RequestParam = new RequestActionParam
			{
				TagHash = Em3600ActionTag.TwoLegMoveStrafe,
				CommandID = commandID,
				RotateSpeed = 360.0f
			};

			return requestAction();
		}

		public override void start(ActionCode actionCode)
		{
			base.start(actionCode);

			if (MyThink.currentMode == Em3600Think.Mode.Normal)
			{
				TargetBlendRate = MyThink.currentDirective.NormalModeParam.MoveSpeedRate;
				MotionMgr.setFloatToMotionVariable(Em3600Hash.Variables.fWalkSpeed, 0.0f);
				Time = 0.0f;
			}
		}

		public override void end()
		{
			base.end();

			// Left at 0 after the action, the same value start writes in Normal mode.
			MotionMgr.setFloatToMotionVariable(Em3600Hash.Variables.fWalkSpeed, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.TwoLegMoveStrafe);
			param.Run = (arg) =>
			{
				//Normal時のブレンド処理
				{
					// The variable is read only to check that it exists; when it is missing, the
					// ramp does not advance. Example: with a target of 0.8, Time 0.5 gives 0.4.
					// With MoveSpeedBlendRateUpSpeed 2, the ramp reaches 0.8 half a second after
					// start.
					float? value = MotionMgr.getFloatFromMotionVariable(Em3600Hash.Variables.fWalkSpeed);
					if (value.HasValue)
					{
						// Time is clamped to 0..1, so it may keep growing while the blend stops at
						// TargetBlendRate.
						float t = MathEx.clamp01(Time);
						float result = via.math.lerp(0.0f, TargetBlendRate, t);
						MotionMgr.setFloatToMotionVariable(Em3600Hash.Variables.fWalkSpeed, result);
						Time += via.Application.ElapsedSecond *
						        MyThink.currentDirective.NormalModeParam.MoveSpeedBlendRateUpSpeed;
					}
				}

				//体の向きを更新
				updateBodyDirection(CommonID.BodyDirection);
				//移動用
				updateMoveDirection(CommonID.MoveDirection, 200.0f);
			};
		}

		protected override float getCurrentRankMotionSpeed()
		{
			float rate = 1.0f;

			if(MyStatus.IsMoveMotionSpeedChange)
			{
				rate = MyThink.currentDirective.MyCommonParam.ChangeTwoLegMoveSpeed;
			}

			return base.getCurrentRankMotionSpeed() * rate;
		}
	}
}
