/*
 * Runs the fall as one action across two motion phases: request puts movement into falling with
 * press adjustment off, and the Run handler watches the falling tags until the fall ends, then
 * turns adjustment back on, passes the fall height to the motion and requests the matching landing
 * tag.
 */
namespace app.Em4200.Action
{
	/// <summary>
	/// 落下行動: falls (crawling when a leg is lost) until the status reports the fall over or the
	/// falling motion runs out, then lands; the landing ends the action.
	/// </summary>
	public class Falling : Base
	{
		public override int ID { get { return (int)ActionNo.Falling; } }
		public override int Category { get { return app.Enemy.Action.Category.Etc; } }

		public override bool request(ActionCode actionCode)
		{
			// Kept off so the action runs through both phases; only the landing branch ends it.
			IsAutoActionEnd = false;
			myActionController.setFallMovement(true);
			myActionController.setAdjustPress(false);
			return requestEasyAction(myStatus.isLostLeg ? Em4200ActionTag.FallingCrawl : Em4200ActionTag.Falling);
		}

		private bool isFalling(MotionDelegate.HandlerArg arg)
		{
			return arg.TagHash == Em4200ActionTag.Falling || arg.TagHash == Em4200ActionTag.FallingCrawl;
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.Falling);
			param.Hashes.Add(Em4200ActionTag.FallingCrawl);
			param.Hashes.Add(Em4200ActionTag.Landing);
			param.Hashes.Add(Em4200ActionTag.LandingCrawl);

			param.Enter = (arg) =>
			{
				enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg) =>
			{
				// Set every frame, so it also covers the landing request made below.
				RequestParam.InterpolationFrame = 3.0f;
				if (isFalling(arg))
				{
					if (!myStatus.isFalling || MotionMgr.isMotionEnd(arg.LayerIndex))
					{
						myActionController.setAdjustPress(true);
						// Written before the landing tag is requested, so the value is already set
						// when the landing starts.
						myActionController.myMotionManager.setFloatToMotionVariable(EnemyMotionHash.Variables.FallingHeight, myActionController.movementController.FallVector.y);
						requestEasyAction(myStatus.isLostLeg ? Em4200ActionTag.LandingCrawl : Em4200ActionTag.Landing);
					}
				}
				else if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					// Only reached on a landing tag, once its motion has finished.
					isActionEnd = true;
				}
			};
		}
	}
}
