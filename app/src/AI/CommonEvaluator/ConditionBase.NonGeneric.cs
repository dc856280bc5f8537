/*
 * Fixes ConditionBase's type argument to ThinkBase, so evaluators can derive from it without
 * supplying one.
 */
namespace app.AI.CommonEvaluator
{
	public abstract class ConditionBase : ConditionBase<ThinkBase>
	{
	}
}
