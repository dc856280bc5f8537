/*
 * Three conditions read from the action controller: two test RideCarStatus against GotoRideCar and
 * CanRideCar, and the third returns the IsFirstExplosionEnd flag as is.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsGotoRideCar : ConditionBase
	{
		protected override bool condition()
		{
			if(MyAction.RideCarStatus == Goal.Chapter3Battle1Final.RideCarStatus.GotoRideCar)
			{
				return true;
			}

			return false;
		}
	}

	public class IsCanRideCar : ConditionBase
	{
		protected override bool condition()
		{
			if(MyAction.RideCarStatus == Goal.Chapter3Battle1Final.RideCarStatus.CanRideCar)
			{
				return true;
			}

			return false;
		}
	}
	public class IsFirstExplosionEnd : ConditionBase
	{
		protected override bool condition()
		{
			return MyAction.IsFirstExplosionEnd;
		}
	}
}
