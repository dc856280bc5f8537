/*
 * Passes when the target status reports the target lying prone or supine. A missing target or
 * status fails.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class IsTargetStand : EnemyConditionBase
	{
		protected override bool condition()
		{
			if (enemyThink.Target == null) return false;

			if (enemyThink.targetStatus == null) return false;
			
			return enemyThink.targetStatus.isProne || enemyThink.targetStatus.isSupine;
		}
	}
}
