namespace app.Em5540.Action
{
	/// <summary>
	/// The door writhes from a hit.
	/// </summary>
	public class Damage : EnemyCommandActionBase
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
			registerAnimAndHash(param, Tag, MotionGroupIDList.em5540.Damage);
		}
	}
}
