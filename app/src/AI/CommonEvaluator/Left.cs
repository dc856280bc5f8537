/*
 * Is true when MathEx.isLeftDeg places the target's position to this object's left within RangeY.
 */
using via;

namespace app.AI.CommonEvaluator
{
	//ターゲットが対象者の左にいるか
	public class Left : Angle
	{
		public Left( AITarget aiTarget, float rangeY )
			: base( aiTarget, rangeY )
		{ }

		protected override bool condition()
		{
			return MathEx.isLeftDeg( Context.GameObject.Transform, AITarget.getPosition(), RangeY );
		}
	}
}
