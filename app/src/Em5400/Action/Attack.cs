namespace app.Em5400.Action
{
	/// <summary>
	/// The sting: rising (StabUpR) or diving (StabDownR) at the target's stomach, or the strike.
	/// On the ground every type plays the ground sting.
	/// </summary>
	public class Attack : Base
	{
		public enum Type
		{
			StabUpR,
			StabDownR,
			Strike,
		}

		public override int ID { get { return (int)ActionNo.Attack; } }
		public override int Category { get { return 2; } }

		public override bool request(ActionCode actionCode)
		{
			if (MyStatus.IsGround)
			{
				return requestEasyAction(Em5400ActionTag.AttackRearGround);
			}
			switch ((Type)actionCode.Type)
			{
				case Type.StabDownR:
					return requestEasyAction(Em5400ActionTag.AttackRear);
				case Type.Strike:
					return requestEasyAction(Em5400ActionTag.AttackStrike);
				default:
					return requestEasyAction(Em5400ActionTag.Attack);
			}
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.Attack);
			param.Hashes.Add(Em5400ActionTag.AttackRear);
			param.Hashes.Add(Em5400ActionTag.AttackRearGround);
			param.Hashes.Add(Em5400ActionTag.AttackStrike);
			param.Run = (arg) =>
			{
				updateMoveDirection(Command.CommonID.MoveDirection, 200.0f);
			};
		}
	}
}
