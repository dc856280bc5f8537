namespace app.Em5400.Action
{
	/// <summary>
	/// Threat shown while flying, facing the target.
	/// </summary>
	public class MenaceHovering : HomingAction
	{
		public override int ID { get { return (int)ActionNo.MenaceHovering; } }
		protected override uint Tag { get { return Em5400ActionTag.MenaceHovering; } }
	}
}
