/*
 * Passes when the target exists, this enemy stands in the target's rear 180-degree sector, and the
 * target lies inside this enemy's own front 180-degree sector.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class IsAttackFromRear : EnemyConditionBase
	{
		private AITarget AItarget;
		public IsAttackFromRear(AITarget target)
		{
			AItarget = target;
		}
	
		protected override bool condition()
		{
			if (AItarget.TargetObj == null) return false;
			
			//自分がターゲットの背面180度の範囲にいなければfalseを返す
			if(!MathEx.isBackDeg(AItarget.TargetObj.Transform , Context.GameObject.Transform.Position , 180f)) return false;

			// Even when this enemy is behind the target, it fails here unless the target is also
			// in front of this enemy.
			return MathEx.isFrontDeg( Context.GameObject.Transform , AItarget.TargetObj.Transform.Position , 180f );
		}
	}
}
