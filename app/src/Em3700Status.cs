/*
 * Declares an empty Em3700 status type that adds nothing to EnemyStatus.
 */
using static app.AI.GoalArbitrator;
using via.attribute;

namespace app
{
	[MenuCategory("Behavior/Enemy/Em3700/")]
	public class Em3700Status : EnemyStatus, IEm3700Status
	{
	}
}
