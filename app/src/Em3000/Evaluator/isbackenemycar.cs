/*
 * Returns true only when a car object is set and MathEx.isBackDeg, given 180 degrees, places the
 * car behind this character.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsBackEnemyCar : ConditionBase
	{
		protected override bool condition()
		{
			if(MyAction.CarObj == null)
			{
				return false;
			}

			if(MathEx.isBackDeg(Context.GameObject.Transform, MyAction.CarObj.Transform.Position, 180.0f))
			{
				return true;
			}

			return false;
		}
	}
}
