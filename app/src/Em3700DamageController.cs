/*
 * Em3700 damage controller that uses EnemyDamageController unchanged and is listed under the
 * Em3700 menu category.
 */
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em3700/")]
	public class Em3700DamageController : EnemyDamageController
	{
	}
}
