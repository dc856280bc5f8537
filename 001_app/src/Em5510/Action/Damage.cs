namespace app.Em5510.Action
{
	/// <summary>
	/// The nest shakes from a hit.
	/// </summary>
	public class Damage : Base
	{
		public static readonly uint Tag = MotionDelegate.makeHash("Damage");

		public override int ID { get { return (int)ActionNo.Damage; } }
		public override int Category { get { return 3; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
		}
	}
}
