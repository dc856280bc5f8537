namespace app.Em4200.Action
{
	/// <summary>
	/// 移動 (action 3): walks along the move request's direction, crawls once a leg is lost, and
	/// jogs while angry. Ends when nothing requests the move any more.
	/// </summary>
	public class Move : Base
	{
		public override int ID { get { return 3; } }
		public override int Category { get { return app.Enemy.Action.Category.FreeMove; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		private uint moveTag()
		{
			if (myStatus.isLostLeg)
			{
				return Em4200ActionTag.CrawlWalk;
			}
			return myStatus.isAnger ? Em4200ActionTag.Jog : Em4200ActionTag.Walk;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			updatePivotAngleFromNavi();
			return requestEasyAction(moveTag());
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.Walk);
			param.Hashes.Add(Em4200ActionTag.Jog);
			param.Hashes.Add(Em4200ActionTag.CrawlWalk);

			param.Enter = (arg) =>
			{
				enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg) =>
			{
				updatePivotAngleFromNavi();
				if (!updateMoveDirection(commandID))
				{
					isActionEnd = true;
					return;
				}
				uint tag = moveTag();
				if (tag != arg.TagHash)
				{
					requestEasyAction(tag);
				}
			};
		}
	}
}
