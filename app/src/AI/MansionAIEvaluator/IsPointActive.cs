/*
 * Passes only when a point is set and it is currently active.
 */
namespace app.AI.MansionAIEvaluator
{
	// MansionAIPointが実行中であるか
	public class IsPointActive : SetConditionBase
	{
		public MansionAIPoint Point { get; set; }

		protected override bool condition()
		{
			return Point != null && Point.isActive;
		}
	}
}
