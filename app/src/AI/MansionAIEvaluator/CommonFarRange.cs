/*
 * Scores how far past checkDistance the distance lies, relative to it: distance 15 with check 10
 * gives 0.5.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 近すぎないこと
	public class CommonFarRange : CommonFarCondition
	{
		protected override float evaluateScore()
		{
			float distance = math.sqrt(DistanceSq);
			return (distance - checkDistance) / checkDistance;
		}
	}
}
