/*
 * Reports the enemy status's falling flag and returns false when there is no status.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	// 自身が度重なる攻撃を受けて、ダウンに移行できるか
	public class IsFalling : EnemyConditionBase
	{
		protected override bool condition()
		{
			var status = enemyStatus;
			if (status == null) return false;

			return status.isFalling;
		}
	}
}
