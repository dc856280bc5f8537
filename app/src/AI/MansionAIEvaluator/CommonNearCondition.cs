/*
 * Compares the squared owner-to-target distance with checkDistance squared, avoiding a square
 * root, and caches it for scoring.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	// 近いこと
	public class CommonNearCondition : CommonCheckRange
	{
		protected override bool conditionCore()
		{
			DistanceSq = MathEx.distanceSq(ownerObj.Transform.Position, targetObj.Transform.Position);
			return DistanceSq <= MathEx.sq(checkDistance);
		}
	}
}
