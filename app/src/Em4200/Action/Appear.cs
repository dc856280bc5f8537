namespace app.Em4200.Action
{
	/// <summary>
	/// 登場: the first appearance (First), the summoned one (Summon) or standing up where it was
	/// placed. When it is out the creature counts as appeared.
	/// </summary>
	public class Appear : Base
	{
		public override int ID { get { return (int)ActionNo.Appear; } }
		public override int Category { get { return app.Enemy.Action.Category.Etc; } }

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			switch (myActionController.battleCondition.appearType)
			{
				case ThinkAppearSet.Type.First:
					return requestEasyAction(Em4200ActionTag.AppearFirst);
				case ThinkAppearSet.Type.Summon:
					return requestEasyAction(Em4200ActionTag.AppearSummon);
			}
			return requestEasyAction(Em4200ActionTag.AppearStand);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4200ActionTag.AppearFirst);
			param.Hashes.Add(Em4200ActionTag.AppearSummon);
			param.Hashes.Add(Em4200ActionTag.AppearStand);

			param.Enter = (arg) =>
			{
				enemyActionController.setPushBackNormal(false);
			};

			param.Run = (arg) =>
			{
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					isActionEnd = true;
					myStatus.isAppeared = true;
				}
			};
		}
	}
}
