/*
 * Passes when the current target's normalized health is at or below the threshold given at
 * construction.
 */
using app.AI;
using via;

namespace app.Enemy.Evaluator
{
	public class IsTargetHealthRateEvaluator : EnemyConditionBase
	{

		public DamageController targetHealth
		{
			get;
			private set;
		}

		public GameObject target
		{
			get;
			private set;
		}

		public float healthThreshold
		{
			get;
			private set;
		}

		public IsTargetHealthRateEvaluator( float threshold ):base()
		{
			healthThreshold = threshold;
		}

		protected override bool condition()
		{
			if( enemyThink == null ) return false;
			
			if( enemyThink.Target == null )
			{
				target = null;
				return false;
			}

			// The DamageController is looked up again only when no target is cached or the target
			// has changed, so repeated evaluations reuse the cached component. Losing the target
			// clears the cached target, which forces a fresh lookup for the next one.
			if( enemyThink.Target != null )
			{
				//Targetの更新があった場合取り直す
				if( target == null ||
					( target != null &&  enemyThink.Target != target ) )
				{
					targetHealth = enemyThink.Target.getComponent<DamageController>();
				}

				//Targetの更新
				target = enemyThink.Target;
			}
			
			if( targetHealth == null ) return false;
			
			// With a threshold of 0.3, health 0.3 passes and 0.31 fails.
			if( targetHealth.normalizedHealth > healthThreshold ) return false;
			
			return true;
		}

	}
}
