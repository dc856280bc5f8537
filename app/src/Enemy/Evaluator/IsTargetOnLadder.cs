/*
 * Reads the think component's player status rather than the generic target status to report
 * whether the target is on a ladder.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class IsTargetOnLadder : EnemyConditionBase
	{
		protected override bool condition()
		{
			if (enemyThink.Target == null) return false;

			if (enemyThink.playerStatus == null) return false;
			
			return enemyThink.playerStatus.isOnLadder;
		}
	}
}
