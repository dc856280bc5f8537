/*
 * Is true when MathEx.isFrontDeg places the target's position in front of this object within
 * RangeY.
 */
using via;

namespace app.AI.CommonEvaluator
{
	//ターゲットが対象者の正面にいるか
	public class Front : Angle
	{
		public Front( AITarget aiTarget, float rangeY )
			: base( aiTarget, rangeY )
		{ }

		protected override bool condition()
		{
			return MathEx.isFrontDeg( Context.GameObject.Transform, AITarget.getPosition(), RangeY );
		}
	}
}
