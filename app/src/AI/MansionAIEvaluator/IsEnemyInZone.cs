/*
 * Passes when the zone's enemy is inside any zone group named CheckZone. The zone and the enemy
 * are looked up lazily and cached, retrying on later updates while either is missing. The name
 * match is exact and case-sensitive.
 */
namespace app.AI.MansionAIEvaluator
{
	using System.Collections.Generic;

	using via;

	// 指定したエネミーのゾーンに入っていること
	public class IsEnemyInZone : PointConditionBase
	{
		private MansionAIZone					Zone;
		private GameObject						Target;

		public EnemyID							TargetEnemyID					{ get; set; }
		public string							CheckZone						{ get; set; }

		protected override bool condition()
		{
			if (Zone == null)
			{
				Zone = SingletonBehavior<MansionAI>.Instance.findZone(TargetEnemyID);
				if (Zone == null)
				{
					return false;
				}
			}

			if (Target == null)
			{
				Target = SingletonBehavior<ObjectManager>.Instance.findObject(new ObjectID(TargetEnemyID));
				if (Target == null) {
					return false;
				}
			}

			List<MansionAIZoneGroup> zoneGroup = Zone.findAllInZone(Target);
			foreach(MansionAIZoneGroup g in zoneGroup)
			{
				if (g.GameObject.Name.Equals(CheckZone))
				{
					return true;
				}
			}
			return false;
		}
	}
}
