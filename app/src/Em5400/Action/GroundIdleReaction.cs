namespace app.Em5400.Action
{
	/// <summary>
	/// The start from the ground idle into the attacking flight: plays once, turning to the target.
	/// </summary>
	public class GroundIdleReaction : HomingAction
	{
		public override int ID { get { return (int)ActionNo.GroundIdleReaction; } }
		protected override uint Tag { get { return Em5400ActionTag.GroundIdleVer1; } }
	}
}
