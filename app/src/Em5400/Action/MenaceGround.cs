namespace app.Em5400.Action
{
	/// <summary>
	/// Threat shown on the ground, facing the target.
	/// </summary>
	public class MenaceGround : HomingAction
	{
		public override int ID { get { return (int)ActionNo.MenaceGround; } }
		protected override uint Tag { get { return Em5400ActionTag.MenaceGround; } }
	}
}
