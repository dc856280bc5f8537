namespace app.Em8950.Action
{
	/// <summary>
	/// 待機: a looping state that stays until another action takes over.
	/// </summary>
	public class Idle_Offense : Base
	{
		public override int ID
		{
			get { return (int)ActionNo.Idle_Offense; }
		}

		public override bool isPermitToNext(ActionCode next)
		{
			return true;
		}

		public override bool request(ActionCode actionCode)
		{
			IsAutoActionEnd = false;
			return this.requestMotionFsmState("Idle_Offense", Tag.Idle_Offense, 20.0f, true, 0.0f);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag.Idle_Offense);
		}

		public class Tag
		{
			public static readonly uint Idle_Offense = MotionDelegate.makeHash("Idle_Offense");
		}
	}
}
