namespace app.Em5510.Action
{
	/// <summary>
	/// The nest breaks; it is finished when the motion has played through. Nothing may follow.
	/// </summary>
	public class Dead : Base
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Dead");

		public override int ID { get { return (int)ActionNo.Dead; } }
		public override int Category { get { return 3; } }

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
			param.Hashes.Add(Tag);
			param.Run = (arg) =>
			{
				if (MotionMgr.isMotionEnd(arg.LayerIndex))
				{
					enemyActionController.finishDead(true, true);
				}
			};
		}
	}
}
