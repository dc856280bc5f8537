/*
 * Hands the action controller's IsEnemyGetPlayerOut flag back unchanged as the condition result.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsEnemyGetPlayerOut : ConditionBase
	{
		protected override bool condition()
		{
			return MyAction.IsEnemyGetPlayerOut;
		}
	}
}
