/*
 * Is true when MathEx.isBackDeg places the target's position behind this object within RangeY.
 */
using via;

namespace app.AI.CommonEvaluator
{
	//ターゲットが対象者の背後にいるか
	public class Back : Angle
	{
		public Back( AITarget aiTarget, float rangeY )
			: base( aiTarget, rangeY )
		{ }

		protected override bool condition()
		{
			return MathEx.isBackDeg( Context.GameObject.Transform, AITarget.getPosition(), RangeY );
		}
	}
}
