/*
 * Passes when a target with a status exists and that status reports the target is currently taking
 * damage.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	// ターゲットが被弾中の場合trueを返す
	public class IsTargetDamage : EnemyConditionBase
	{
		protected override bool condition()
		{
			if (enemyThink.Target == null) return false;

			if (enemyThink.targetStatus == null) return false;
			
			return enemyThink.targetStatus.IsDamage;
		}
	}
}
