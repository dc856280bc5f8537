/*
 * Makes every hit on Em4100 deal the hit's DamageMax, whatever value the base damage calculation
 * passes in.
 */
namespace app {
	using app.AI;
	using app.Collision;
	using via;
	using via.attribute;

	[MenuCategory("Behavior/Enemy/Em4100/")]
	public class Em4100DamageController : EnemyDamageController
	{
		protected override float adjustDamage(HitController.DamageInfo info, float value)
		{
			return info.DamageMax;
		}
	}
}
