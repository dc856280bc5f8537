/*
 * One-shot request for the enemy to pull the player out of the car. activateOwn makes the request
 * and records whether it failed, processOwn returns that flag, and terminateOwn retargets the
 * player and marks the get-off sequence finished.
 */
using via;
using app.AI;
using app.AI.CommonGoal;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	/// <summary>
	/// プレイヤーを降車させる
	/// </summary>
	public class Chapter3Battle1FinalGetPlayerOff : Base
	{
        private bool IsFail = false;

        public override bool precondition()
		{
			return hasTarget();
		}

		protected override void activateOwn()
		{
			base.activateOwn();
            // IsFail starts as true, and only a CarInGarage component whose
            // requestEnemyGetPlayerOut returns true clears it. A missing car or component counts
            // as failure.
            IsFail = true;
            if (MyAction.CarObj != null)
            {
                CarInGarage car = MyAction.CarObj.getComponent<CarInGarage>();
                if (car != null)
                {
                    IsFail = !car.requestEnemyGetPlayerOut();
                }
            }

        }

		protected override bool processOwn()
		{
            // Returns true exactly when the request was not made or was refused.
            return IsFail;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();

            // Runs whatever the outcome: it retargets the player with the Outer reason and sets
            // GetOffCarStatus to GetOffCarEnd.
            GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            MyThink.setTarget(player, EnemyThinkBase.ReasonType.Outer);
            MyAction.GetOffCarStatus = Chapter3Battle1Final.GetOffCarStatus.GetOffCarEnd;
        }
    }
}
