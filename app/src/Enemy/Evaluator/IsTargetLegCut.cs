/*
 * Only player targets qualify. The status is cast to PlayerStatus, so any other status type, or no
 * target at all, fails before the leg-cut flag is read.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{

	public class IsTargetLegCut : EnemyConditionBase
	{
		protected override bool condition()
		{
            if (enemyThink.Target == null) return false;

            if (enemyThink.targetStatus == null) return false;

			PlayerStatus playerStatus = enemyThink.targetStatus as app.PlayerStatus;
			if (playerStatus == null) return false;
			
			return playerStatus.isLegCut;
		}
	}
}
