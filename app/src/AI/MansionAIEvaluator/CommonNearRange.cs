/*
 * Scores nearness as 1 minus distance over checkDistance: distance 3 with check 10 gives 0.7.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 近いこと
	public class CommonNearRange : CommonNearCondition
	{
		protected override float evaluateScore()
		{
			float distance = math.sqrt(DistanceSq);
			return 1.0f - (distance / checkDistance);
		}
	}
}
