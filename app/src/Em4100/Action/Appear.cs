/*
 * Plays the appearance motion picked from the battle condition's appear type, and ends the action
 * from the motion handlers rather than automatically. Request turns press adjustment off, Enter
 * turns normal push-back off, and Run sets isActionEnd, marks the status appeared and turns press
 * adjustment back on.
 */
namespace app.Em4100.Action
{
	/// <summary>
	/// 登場: comes out the way the appear type says (from a wall, the ceiling, a pier, a summon).
	/// The looping wall appearances hold until there is a target. When it is out the enemy counts
	/// as appeared and is pushed by the terrain again.
	/// </summary>
	public class Appear : Base
	{
		public override int ID { get { return (int)ActionNo.Appear; } }
		public override int Category { get { return app.Enemy.Action.Category.Etc; } }

		public override bool isPermitToNext(ActionCode next)
		{
			// A new Appear request may always replace the running one, whatever the base class
			// would decide.
			if (next.No == (int)ActionNo.Appear)
			{
				return true;
			}
			return base.isPermitToNext(next);
		}

		public override bool request(ActionCode actionCode)
		{
			// The action does not end by itself; only Run sets isActionEnd.
			IsAutoActionEnd = false;
			myActionController.setAdjustPress(false);
			switch (myActionController.battleCondition.appearType)
			{
				case ThinkAppearSet.Type.FromWall4_Speedy:
					return requestEasyAction(Em4100ActionTag.AppearWallFast2);
				case ThinkAppearSet.Type.FromCeil1_Normal:
					return requestEasyAction(Em4100ActionTag.AppearCeiling);
				case ThinkAppearSet.Type.FromCeil2_Speedy:
					return requestEasyAction(Em4100ActionTag.AppearCeilingFast);
				case ThinkAppearSet.Type.FromLakeL:
					return requestEasyAction(Em4100ActionTag.AppearPierL);
				case ThinkAppearSet.Type.FromLakeR:
					return requestEasyAction(Em4100ActionTag.AppearPierR);
				case ThinkAppearSet.Type.FromWallLeftLoop:
					return requestEasyAction(Em4100ActionTag.AppearWallLeftLoop);
				case ThinkAppearSet.Type.FromWallRightLoop:
					return requestEasyAction(Em4100ActionTag.AppearWallRightLoop);
				case ThinkAppearSet.Type.Summon:
					return requestEasyAction(Em4100ActionTag.AppearSummon);
			}
			// Any appear type without a case above, including ones added later to the enum, falls
			// back to AppearWallFast1.
			return requestEasyAction(Em4100ActionTag.AppearWallFast1);
		}

		private bool isLoop(uint tagHash)
		{
			return tagHash == Em4100ActionTag.AppearWallLeftLoop || tagHash == Em4100ActionTag.AppearWallRightLoop;
		}

		/// <summary>
		/// Each tag that request can start is listed here, so its Enter and Run handlers run for
		/// it.
		/// </summary>
		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4100ActionTag.AppearWallFast1);
			param.Hashes.Add(Em4100ActionTag.AppearWallFast2);
			param.Hashes.Add(Em4100ActionTag.AppearCeiling);
			param.Hashes.Add(Em4100ActionTag.AppearCeilingFast);
			param.Hashes.Add(Em4100ActionTag.AppearPierL);
			param.Hashes.Add(Em4100ActionTag.AppearPierR);
			param.Hashes.Add(Em4100ActionTag.AppearWallLeftLoop);
			param.Hashes.Add(Em4100ActionTag.AppearWallRightLoop);
			param.Hashes.Add(Em4100ActionTag.AppearSummon);

			param.Enter = (arg) =>
			{
				enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg) =>
			{
				// The loop tags ignore the motion end and finish as soon as the think has a
				// target. Every other tag finishes when its motion ends.
				bool isEnd = isLoop(arg.TagHash) ? myThink.Target != null : MotionMgr.isMotionEnd(arg.LayerIndex);
				if (isEnd)
				{
					isActionEnd = true;
					myStatus.isAppeared = true;
					myActionController.setAdjustPress(true);
				}
			};
		}
	}
}
