/*
 * Declares an empty Em3700 strike controller that inherits everything from EnemyStrikeController.
 */
using via;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em3700/")]
	public class Em3700StrikeController : EnemyStrikeController
	{
	}
}
