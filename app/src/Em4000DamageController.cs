/*
 * Makes every hit on Em4000 deal the hit's DamageMax, whatever value the base computed.
 */
using app.Collision;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em4000/")]
	public class Em4000DamageController : EnemyDamageController
	{
		protected override float adjustDamage(HitController.DamageInfo info, float value)
		{
			return info.DamageMax;
		}
	}
}
