/*
 * Passes when the player and the zone's enemy share a zone group. The zone and the enemy are found
 * lazily, cached, and retried while missing. Groups are matched by GameObject name, so two groups
 * with the same name count as one, and the first match returns.
 */
namespace app.AI.MansionAIEvaluator
{
	using System.Collections.Generic;

	using via;

	// 指定したエネミーと同じゾーンに入っていること
	public class IsEnemyInSameZone : PointConditionBase
	{
		private MansionAIZone					Zone;
		private GameObject						TargetEnemy;

		public EnemyID							TargetEnemyID					{ get; set; }

		protected override bool condition()
		{
			if (Zone == null) {
				Zone = SingletonBehavior<MansionAI>.Instance.findZone(TargetEnemyID);
				if (Zone == null) {
					return false;
				}
			}

			if (TargetEnemy == null) {
				TargetEnemy = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(TargetEnemyID));
				if (TargetEnemy == null) {
					return false;
				}
			}

			GameObject player = Memory.playerObj;
			if (player == null)
			{
				return false;
			}

			IEnumerable<MansionAIZoneGroup> playerZoneGroup = Zone.playerInZones;
			List<MansionAIZoneGroup> enemyZoneGroup = Zone.findAllInZone(TargetEnemy);

			foreach(MansionAIZoneGroup p in playerZoneGroup)
			{
				foreach(MansionAIZoneGroup e in enemyZoneGroup)
				{
					// Each player group is compared with each enemy group; e.g. 2 player groups
					// and 3 enemy groups mean up to 6 name checks.
					if (p.GameObject.Name.Equals(e.GameObject.Name))
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
