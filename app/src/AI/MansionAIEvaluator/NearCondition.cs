/*
 * Passes when memory is valid and the squared player distance is at most CheckDistance squared;
 * the value is cached for scoring.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 近いこと
	public class NearCondition : CheckRange
	{
		protected override bool condition()
		{
			if (!Memory.isValid)
			{
				return false;
			}

			DistanceSq = Memory.distanceSqToPlayer;
			return DistanceSq <= MathEx.sq(CheckDistance);
		}
	}
}
