namespace app.Em5540.Action
{
	/// <summary>
	/// The door breaks and its insects spread; it is finished once the motion has played through
	/// and the burning effect is over. Nothing may follow.
	/// </summary>
	public class Dead : EnemyCommandActionBase
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Spread");

		private Em5540ActionController MyAction;

		public override int ID { get { return (int)ActionNo.Dead; } }
		public override int Category { get { return 3; } }

		public override void setup(via.GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyAction = owner.getComponent<Em5540ActionController>();
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return false;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			registerAnimAndHash(param, Tag, MotionGroupIDList.em5540.Spread);
			param.Run = (arg) =>
			{
				if (MotionMgr.isMotionEnd(arg.LayerIndex) && MyAction.isEndEffect())
				{
					enemyActionController.finishDead(true, true);
				}
			};
		}
	}
}
