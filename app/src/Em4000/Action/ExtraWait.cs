namespace app.Em4000.Action
{
	/// <summary>
	/// 余韻: the lingering wait after a resume, held until the controller reports the extra wait
	/// finished (the think leaving its Extra state). A grab or bite may cut in at any time; the
	/// controller's default Idle request only once it ends.
	/// </summary>
	public class ExtraWait : Base
	{
		public override int ID { get { return (int)ActionNo.ExtraWait; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return isActionEnd || next.No != ActionController.idleAction?.ID;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return requestEasyAction(Em4000ActionTag.ExtraWait);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em4000ActionTag.ExtraWait);
			param.Run = (arg) =>
			{
				if (myActionController.battleCondition.isFinishedExtraWait)
				{
					isActionEnd = true;
				}
			};
		}
	}
}
