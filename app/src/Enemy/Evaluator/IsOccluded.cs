/*
 * Returns the occlusion flag read straight from the enemy status.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class IsOccluded : EnemyConditionBase
	{
		protected override bool condition()
		{
			return enemyStatus.isOccluded;
		}
	}
}
