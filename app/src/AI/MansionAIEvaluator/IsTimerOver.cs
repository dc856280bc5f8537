/*
 * Scores 1 when the given timer is over, else 0, also 0 with no timer; it only reads the timer and
 * never advances it.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 指定したタイマーが満了していること
	public class IsTimerOver : AIEvaluator<Behavior>
	{
		private TinyTimer Timer;
		public IsTimerOver(TinyTimer timer)
		{
			Timer = timer;
		}

		#region override AIEvaluator

		public override float evaluate()
		{
			if (condition())
			{
				return 1.0f;
			}

			return 0.0f;
		}

		// 満了判定
		protected bool condition()
		{
			return (Timer != null) && Timer.isOver;
		}

		#endregion
	}
}
