/*
 * Returns the action controller's IsPlayerGetInCar flag directly as the condition result.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsPlayerGetInCar : ConditionBase
	{
		protected override bool condition()
		{
			return MyAction.IsPlayerGetInCar;
		}
	}
}
