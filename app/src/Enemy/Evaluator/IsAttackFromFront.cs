/*
 * Passes when the target exists, this enemy is not in the target's rear 180-degree sector, and the
 * target lies in this enemy's front 180-degree sector.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class IsAttackFromFront : EnemyConditionBase
	{
		private AITarget AItarget;
		public IsAttackFromFront(AITarget target)
		{
			AItarget = target;
		}

		protected override bool condition()
		{
			if (AItarget.TargetObj == null) return false;
			
			// Being behind the target rules out a front attack before this enemy's own facing is
			// tested.
			if (MathEx.isBackDeg(AItarget.TargetObj.Transform, Context.GameObject.Transform.Position, 180f)) return false;

			return MathEx.isFrontDeg(Context.GameObject.Transform, AItarget.TargetObj.Transform.Position, 180f);

		}
	}
}
