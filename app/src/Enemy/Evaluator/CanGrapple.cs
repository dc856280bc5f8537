/*
 * Passes only when the enemy status, a target and the target's status all exist and neither the
 * enemy nor the target is currently grappling.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	// 投げが実行できるか
	public class CanGrapple : EnemyConditionBase
	{
		protected override bool condition()
		{
			var status = enemyStatus;
			if (status == null) return false;

			if (enemyThink.Target == null) return false;

			if (enemyThink.targetStatus == null) return false;

			return (!status.IsGrapple) && (!enemyThink.targetStatus.IsGrapple); // プレイヤーが投げられていないかのチェック
		}
	}
}
