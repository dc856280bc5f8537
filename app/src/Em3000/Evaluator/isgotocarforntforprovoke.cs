/*
 * True exactly when the player drive status read from the action controller equals GotoCarFront.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsGotoCarForntForProvoke : ConditionBase
	{
		protected override bool condition()
		{
			if(MyAction.PLDriveStatus == Goal.Chapter3Battle1FinalDrivePL.PLDriveStatus.GotoCarFront)
			{
				return true;
			}

			return false;
		}
	}
}
