/*
 * Passes while the point is active and for one frame after it stops. It scores 1 once it has
 * stayed positive for as many seconds as the enemy is units away from the point.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// ポイントが実行中になってから、Enemyとポイントの距離に応じた時間が経過したこと
	public class EnemyPointActiveDistanceTimer : SetConditionBase
	{
		#region メンバ

		private float							SatisfyTime;
		private bool							IsActiveOld;

		#endregion

		#region プロパティ

		public MansionAIPoint Point { get; set; }

		#endregion

		#region AIEvaluator<Behavior>

		protected override float evaluateScore()
		{
			if (PositiveSec >= SatisfyTime)
			{
				return 1f;
			}

			return 0f;
		}

		protected override bool condition()
		{
			if (Point == null)
			{
				return false;
			}

			if (IsActiveOld || Point.isActive)
			{
				// The distance is used directly as seconds: 4 units away needs 4 seconds.
				SatisfyTime = MathEx.distance(Context.enemyObj.Transform.Position, Point.GameObject.Transform.Position);

				IsActiveOld = Point.isActive;
				return true;
			}

			IsActiveOld = Point.isActive;
			return false;
		}

		#endregion
	}
}
