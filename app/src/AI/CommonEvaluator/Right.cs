/*
 * Is true when MathEx.isRightDeg places the target's position to this object's right within
 * RangeY.
 */
using via;

namespace app.AI.CommonEvaluator
{
	//ターゲットが対象者の右にいるか
	public class Right : Angle
	{
		public Right( AITarget aiTarget, float rangeY )
			: base( aiTarget, rangeY )
		{ }

		protected override bool condition()
		{
			return MathEx.isRightDeg( Context.GameObject.Transform, AITarget.getPosition(), RangeY );
		}
	}
}
