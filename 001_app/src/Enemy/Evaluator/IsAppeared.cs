namespace app.Enemy.Evaluator
{
	// 出現済みか: the status' isAppeared flag, which an enemy's Appear action or goal sets once it
	// has come out; inverted, it lets the Appear goal run only before that.
	public class IsAppeared : EnemyConditionBase
	{
		/// <summary>
		/// A missing status counts as not appeared.
		/// </summary>
		protected override bool condition()
		{
			var status = enemyStatus;
			if (status == null) return false;

			return status.isAppeared;
		}
	}
}
