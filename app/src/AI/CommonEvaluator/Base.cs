/*
 * Fixes the common evaluator base to AIEvaluator over ThinkBase.
 */
using via;

namespace app.AI.CommonEvaluator
{
	public abstract class Base : AIEvaluator<ThinkBase>
	{
	}
}
