/*
 * Holds the target and Y-axis range that the target-angle conditions share.
 */
using via;

namespace app.AI.CommonEvaluator
{
	//ターゲットとの角度を評価する基底
	public abstract class Angle : ConditionBase
	{
		protected AITarget AITarget;
		protected float RangeY;

		public Angle( AITarget aiTarget, float rangeY )
		{
			AITarget = aiTarget;
			RangeY = rangeY;
		}
	}
}
