/*
 * One-shot request for the enemy to hijack the car. activateOwn records whether the request
 * failed, processOwn returns that flag, and terminateOwn always marks the ride sequence finished.
 */
using via;
using app.AI;
using app.AI.CommonGoal;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	/// <summary>
	/// 車に乗る
	/// </summary>
	public class Chapter3Battle1FinalRideCar : Base
	{
        private bool IsFail = false;

        public override bool precondition()
		{
			return hasTarget();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
            // IsFail starts as true and is cleared only when a CarInGarage component accepts
            // requestEnemyHijack.
            IsFail = true;
            if (MyAction.CarObj != null)
            {
                CarInGarage car = MyAction.CarObj.getComponent<CarInGarage>();
                if (car != null)
                {
                    IsFail = !car.requestEnemyHijack();
                }
            }

        }

		protected override bool processOwn()
		{
            return IsFail;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
            // Set on every termination, whether or not the hijack request succeeded.
            MyAction.RideCarStatus = Chapter3Battle1Final.RideCarStatus.RideCarEnd;
        }
    }
}
