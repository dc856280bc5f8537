/*
 * The score grows past CheckDistance: distance 15 with CheckDistance 10 gives 0.5.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 遠いこと
	public class FarRange : FarCondition
	{
		protected override float evaluateScore()
		{
			float distance = math.sqrt(DistanceSq);
			return (distance - CheckDistance) / CheckDistance;
		}
	}
}
