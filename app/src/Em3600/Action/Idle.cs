namespace app.Em3600.Action
{
	/// <summary>
	/// Standing idle in the current leg state (two legs, four legs or four legs reversed); any
	/// action may follow it.
	/// </summary>
	public class Idle : Base
	{
		public override int ID { get { return (int)ActionNo.Idle; } }
		public override bool isIdleAction { get { return true; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			switch (MyThink.currentLegState)
			{
				case Em3600Think.LegState.FourLeg:
					return requestAction(Em3600ActionTag.FourLegIdle);
				case Em3600Think.LegState.FourLegRev:
					return requestAction(Em3600ActionTag.FourLegRevIdle);
				default:
					return requestAction(Em3600ActionTag.TwoLegIdle);
			}
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em3600ActionTag.TwoLegIdle);
			param.Hashes.Add(Em3600ActionTag.FourLegIdle);
			param.Hashes.Add(Em3600ActionTag.FourLegRevIdle);
		}
	}
}
