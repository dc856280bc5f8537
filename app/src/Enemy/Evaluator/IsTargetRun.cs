/*
 * Treats the target as running when it has left this enemy's front sector or when its status
 * reports run movement.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	// 指定の角度外にターゲットがいる場合はtrueを返す(角度0の場合は角度判定を行わない)
	public class IsTargetRun : EnemyConditionBase
	{
		/// <summary>
		/// The constructor always overwrites this initializer, and its own default is 0.
		/// </summary>
		private float angle = 180f;

		public IsTargetRun(float frontAngle = 0)
		{
			this.angle = frontAngle;
		}
		protected override bool condition()
		{
			if (enemyThink.Target == null) return false;

			if (enemyThink.targetStatus == null) return false;

			// With a nonzero angle, a target outside the front sector counts as running without
			// checking the run flag. An angle of 0 skips the facing test completely.
			if (angle != 0 && !MathEx.isFrontDeg(Context.GameObject.Transform, enemyThink.Target.Transform.Position, angle)) return true;

			return enemyThink.targetStatus.IsMoveRun;
		}
	}
}
