namespace app.Em5400.Action
{
	/// <summary>
	/// Holding the caught player (Em5400Grapple plays the Stab); only the end of the hold lets
	/// another action follow.
	/// </summary>
	public class Grapple : Base
	{
		public enum Type
		{
			Stab,
		}

		public override int ID { get { return (int)ActionNo.Grapple; } }
		public override int Category { get { return 4; } }

		public override bool isPermitToNext(ActionCode next)
		{
			return isActionEnd;
		}

		public override bool request(ActionCode actionCode)
		{
			return requestGrapple(Target, ((Type)actionCode.Type).ToString());
		}
	}
}
