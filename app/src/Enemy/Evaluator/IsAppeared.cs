using app.AI;
using via;
using app.AI.CommonEvaluator;

namespace app.Enemy.Evaluator
{
	/// <summary>
	/// True once the enemy has made its appearance (EnemyStatus.isAppeared, set when an appear or
	/// release goal ends). Used inverted to let an appear goal run only once.
	/// </summary>
	public class IsAppeared:EnemyConditionBase
	{
		protected override bool condition()
		{
			return enemyStatus != null && enemyStatus.isAppeared;
		}
	}
}
