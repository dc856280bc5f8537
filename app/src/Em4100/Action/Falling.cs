/*
 * Runs the Em4100 fall as two motion tags under one Run callback: request starts Falling with fall
 * movement on and press adjustment off, and Run switches to Landing, turning the adjustment back
 * on, and ends the action when Landing's motion finishes.
 */
namespace app.Em4100.Action
{
	/// <summary>
	/// 落下行動: falls until the status reports the fall over (or the falling motion runs out),
	/// then lands; the landing ends the action.
	/// </summary>
	public class Falling : Base
	{
		public override int ID { get { return (int)ActionNo.Falling; } }
		public override int Category { get { return app.Enemy.Action.Category.Etc; } }

		public override bool request(ActionCode actionCode)
		{
			// Off so the action lasts across both tags; only the landing branch of Run sets
			// isActionEnd.
			IsAutoActionEnd = false;
			myActionController.setFallMovement(true);
			myActionController.setAdjustPress(false);
			return requestEasyAction(Em4100ActionTag.Falling);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100ActionTag.Falling);
			param.Hashes.Add(Em4100ActionTag.Landing);

			param.Enter = (arg) =>
			{
				enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg) =>
			{
				RequestParam.InterpolationFrame = 3.0f;
				if (arg.TagHash == Em4100ActionTag.Falling && (!myStatus.isFalling || MotionMgr.isMotionEnd(arg.LayerIndex)))
				{
					myActionController.setAdjustPress(true);
					// The vertical fall vector at the switch goes to the motion as FallingHeight
					// before Landing is requested.
					myActionController.myMotionManager.setFloatToMotionVariable(EnemyMotionHash.Variables.FallingHeight, myActionController.movementController.FallVector.y);
					requestEasyAction(Em4100ActionTag.Landing);
				}
				else if (arg.TagHash == Em4100ActionTag.Landing && MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					isActionEnd = true;
				}
			};
		}
	}
}
