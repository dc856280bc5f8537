/*
 * Caches the enemy action controller from the owning game object in setup. Each evaluation then
 * asks it whether slip fire applies, and the check fails if the component is absent.
 */
using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	public class IsSlipFire : EnemyConditionBase
	{
		public app.EnemyActionController enemyActionController;
		
		public override void setup()
		{
			base.setup();
			enemyActionController = Context.GameObject.getComponent<app.EnemyActionController>();
		}
		
		protected override bool condition()
		{
			if (enemyActionController == null) return false;

			return enemyActionController.isSlipFire();
		}
	}
}
