/*
 * Returns the action controller's IsPlayerGetInOutCar flag directly as the condition result.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsPlayerGetInOutCar : ConditionBase
	{
		protected override bool condition()
		{
			return MyAction.IsPlayerGetInOutCar;
		}
	}
}
