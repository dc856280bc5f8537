namespace app.Em5400.Action
{
	/// <summary>
	/// Flying in on appearance (the order's Appear type), turning to the target.
	/// </summary>
	public class Appear : HomingAction
	{
		public override int ID { get { return (int)ActionNo.Appear; } }
		protected override uint Tag { get { return Em5400ActionTag.Appear; } }
	}
}
