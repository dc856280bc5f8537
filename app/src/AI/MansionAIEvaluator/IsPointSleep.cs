/*
 * Passes only when a point is set and it is currently sleeping.
 */
namespace app.AI.MansionAIEvaluator
{
	// MansionAIPointが休眠中であること
	public class IsPointSleep : SetConditionBase
	{
		public MansionAIPoint Point { get; set; }

		protected override bool condition()
		{
			return Point != null && Point.isSleep;
		}
	}
}
