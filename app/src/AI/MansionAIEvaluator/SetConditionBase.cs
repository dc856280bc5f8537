/*
 * Condition base whose context is a MansionAISetController.
 */
namespace app.AI.MansionAIEvaluator
{
	using via;

	public class SetConditionBase : app.AI.CommonEvaluator.ConditionBase<MansionAISetController>
	{
	}
}
