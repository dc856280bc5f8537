/*
 * Passes only when the enemy status exists, a target is set, and the status holds the attack
 * right.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class HasAttackRight : EnemyConditionBase
	{
		protected override bool condition()
		{
			var status = enemyStatus;
			if (status == null) return false;

			if (enemyThink.Target == null) return false;

			return status.hasAttackRight;
		}
	}
}
