/*
 * Scores 1 at the point and 0 at CheckDistance: 3 of 10 gives 0.7.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 近いこと
	public class NearRange : NearCondition
	{
		protected override float evaluateScore()
		{
			float distance = math.sqrt(DistanceSq);
			return 1.0f - (distance / CheckDistance);
		}
	}
}
