namespace app.Em5570.Action
{
	/// <summary>
	/// The attack group swarms onto the target for as long as the hit window (IsAttackHit) stays
	/// open; the bugs then fly normally again.
	/// </summary>
	public class Attack : Base
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Attack");

		public override int ID { get { return (int)ActionNo.Attack; } }
		public override int Category { get { return 2; } }

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
			param.Enter = (arg) =>
			{
				MyThink.attackFollowBug();
			};
			param.Run = (arg) =>
			{
				if (!MyStatus.IsAttackHit)
				{
					isActionEnd = true;
				}
			};
			param.Exit = (arg) =>
			{
				MyThink.allNormalFollowBug();
			};
		}
	}
}
