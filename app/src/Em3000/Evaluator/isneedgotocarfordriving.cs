/*
 * Both conditions require IsGetIntoCar. The first also needs DriveStatus None or Goto, and the
 * second needs DriveStatus CanGetInto.
 */
using via;

namespace app.Em3000.Evaluator
{
	public class IsNeedGotoCarForDriving : ConditionBase
	{
		protected override bool condition()
		{
			return (MyAction.DriveStatus == Goal.Chapter3Battle1Final.DriveCarStatus.None || MyAction.DriveStatus == Goal.Chapter3Battle1Final.DriveCarStatus.Goto)&&MyAction.IsGetIntoCar;
		}
	}
	public class IsCanGetIntoCar : ConditionBase
	{
		protected override bool condition()
		{
			return MyAction.DriveStatus == Goal.Chapter3Battle1Final.DriveCarStatus.CanGetInto&&MyAction.IsGetIntoCar;
		}
	}
}
