/*
 * Provoking is always allowed while isSpaceProvoke is false; while it is true, only once the
 * player drive status is ArriveCarFront.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsCanProvoke : ConditionBase
	{
		protected override bool condition()
		{
			if(MyAction.isSpaceProvoke())
			{
				if(MyAction.PLDriveStatus == Goal.Chapter3Battle1FinalDrivePL.PLDriveStatus.ArriveCarFront)
				{
					return true;
				}
			}
			else
			{
				return true;
			}

			return false;
		}
	}
}
