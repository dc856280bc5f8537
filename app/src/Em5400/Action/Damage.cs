namespace app.Em5400.Action
{
	/// <summary>
	/// Flinching from a hit: the small flinch of the current mode, the large one on the ground, or
	/// the flying flinch to the hit side.
	/// </summary>
	public class Damage : Base
	{
		public enum Type
		{
			DamageS,
			DamageLGround,
			DamageFlyS_L,
			DamageFlyS_R,
		}

		public override int ID { get { return (int)ActionNo.Damage; } }
		public override int Category { get { return 3; } }

		public override bool request(ActionCode actionCode)
		{
			switch ((Type)actionCode.Type)
			{
				case Type.DamageLGround:
					return requestEasyAction(Em5400ActionTag.DamageLGround);
				case Type.DamageFlyS_L:
					return requestEasyAction(Em5400ActionTag.DamageSFlyL);
				case Type.DamageFlyS_R:
					return requestEasyAction(Em5400ActionTag.DamageSFlyR);
				default:
					return requestEasyAction(MyStatus.IsGround ? Em5400ActionTag.DamageSGround : Em5400ActionTag.DamageSFly);
			}
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Em5400ActionTag.DamageSFly);
			param.Hashes.Add(Em5400ActionTag.DamageSFlyL);
			param.Hashes.Add(Em5400ActionTag.DamageSFlyR);
			param.Hashes.Add(Em5400ActionTag.DamageSGround);
			param.Hashes.Add(Em5400ActionTag.DamageLGround);
		}
	}
}
