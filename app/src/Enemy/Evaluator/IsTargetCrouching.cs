/*
 * Fails if the think component, the target or the target status is missing. Otherwise it returns
 * the target's crouch flag.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class IsTargetCrouching : EnemyConditionBase
	{
		protected override bool condition()
		{
			if( enemyThink == null ) return false;
			
			if( enemyThink.Target == null ) return false;
			
			if( enemyThink.targetStatus == null ) return false;
			
			return enemyThink.targetStatus.isCrouch;
		}
	}
}
