namespace app.Em5400.Action
{
	/// <summary>
	/// The grab: lunges along the MoveDirection request; a hit from this action starts the grapple
	/// (Em5400StrikeController).
	/// </summary>
	public class GrappleToAttack : Base
	{
		public override int ID { get { return (int)ActionNo.GrappleToAttack; } }
		public override int Category { get { return 2; } }

		public override bool request(ActionCode actionCode)
		{
			return requestEasyAction(Em5400ActionTag.GrappleToAttack);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.GrappleToAttack);
			param.Run = (arg) =>
			{
				updateMoveDirection(Command.CommonID.MoveDirection, 200.0f);
			};
		}
	}
}
