namespace app.Em5400.Action
{
	/// <summary>
	/// Turns on the spot toward the Turn request's direction: left when it lies to the left of the
	/// body, else right.
	/// </summary>
	public class Turn : Base
	{
		public override int ID { get { return (int)ActionNo.Turn; } }
		public override int Category { get { return 1; } }

		public override bool request(ActionCode actionCode)
		{
			float angle = Commander.getStickDirectionLocalForCharaDirection(Command.EnemyCommonID.Turn);
			return requestEasyAction(angle < 0.0f ? Em5400ActionTag.Turn_Left : Em5400ActionTag.Turn_Right);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.Turn_Left);
			param.Hashes.Add(Em5400ActionTag.Turn_Right);
		}
	}
}
