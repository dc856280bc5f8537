namespace app.Em5510.Action
{
	/// <summary>
	/// Giving birth: the first free spawn point of the Type's kind (Em5400 or Em5520) under the
	/// nest is spawned and counted in generateNum. Fails when every point of that kind holds an
	/// enemy.
	/// </summary>
	public class Generate : EnemyCommandActionBase
	{
		public enum Type
		{
			Em5400,
			Em5520,
		}

		public static readonly uint Tag = MotionDelegate.makeHash("Generate");

		private EnemySpawnInfo SpawnInfo;
		private Em5510ActionController MyAction;

		public override int ID { get { return (int)ActionNo.Generate; } }

		public override void setup(via.GameObject owner, CommandActionController actionController)
		{
			base.setup(owner, actionController);
			MyAction = owner.getComponent<Em5510ActionController>();
		}

		public override bool request(ActionCode actionCode)
		{
			SpawnInfo = MyAction.getEnemySpownInfo((Type)actionCode.Type);
			if (SpawnInfo == null || SingletonBehavior<EnemyGeneratorManager>.Instance == null)
			{
				return false;
			}
			return requestEasyAction(Tag);
		}

		public override void registerProcess(MotionDelegate.AddTagHandlerParam param)
		{
			param.Hashes.Add(Tag);
			param.Enter = (arg) =>
			{
				if (SpawnInfo != null && SpawnInfo.EnemyInstance == null)
				{
					SingletonBehavior<EnemyGeneratorManager>.Instance.requestSpawn(SpawnInfo);
					MyAction.generateNum = MyAction.generateNum + 1;
				}
				SpawnInfo = null;
			};
		}
	}
}
