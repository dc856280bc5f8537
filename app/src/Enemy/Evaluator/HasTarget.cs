using app.AI;

namespace app.Enemy.Evaluator
{
	// ターゲットがいるか
	public class HasTarget : EnemyConditionBase
	{
		/// <summary>
		/// True while the enemy's think has a target.
		/// </summary>
		protected override bool condition()
		{
			return enemyThink != null && enemyThink.Target != null;
		}
	}
}
