/*
 * Returns the action controller's IsProvoke flag directly as the condition result.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsProvoke : ConditionBase
	{
		protected override bool condition()
		{
			return MyAction.IsProvoke;
		}
	}
}
