/*
 * Moves the enemy to the car's get-in position so it can pull the player out. activateOwn fails at
 * once without a car. Otherwise it sets GetOffCarStatus to GotoGetOffCar, starts MoveToTarget with
 * a Knock interrupt, and marks CanGetOffCar and succeeds on arrival. processOwn sets the anger
 * rate from the distance between the enemy and the car.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
	/// <summary>
	/// 車に降りるために車へ移動
	/// </summary>
	public class Chapter3Battle1FinalGotoCarForGetOff : Base
	{
		public override bool precondition()
		{
			return hasTarget();
		}

		protected override void activateOwn()
		{
			base.activateOwn();

            // Set before the car check, so walking is un-slowed even when the goal fails.
            MyAction.IsWalkSlow = false;
            if (MyAction.CarObj == null)
		    {
                sendFailEvent();
                // The early return leaves no subgoals and leaves the status fields unchanged.
                return;
		    }
            MyAction.GetOffCarStatus = Chapter3Battle1Final.GetOffCarStatus.GotoGetOffCar;
            MyAction.PLDriveStatus = Chapter3Battle1FinalDrivePL.PLDriveStatus.Non;
            // The current Target is kept when the get-in position is null.
            if (MyAction.CarEnemyGetIntoPos != null)
			{
                Target = MyAction.CarEnemyGetIntoPos;
			}

            var act = new MoveToTarget
            {
                target = Target,
                startupWaitForNav = true,
                endDistance = 1.0f
            };
            // The status is written before sendSuccessEvent, so it is already in place when
            // success is reported.
            act.SuccessHandler += () =>
            {
                MyAction.GetOffCarStatus = Chapter3Battle1Final.GetOffCarStatus.CanGetOffCar;
                sendSuccessEvent();
            };

            SubGoalUpdater.addBasicGoal(act);

            var knockInterrupt = new Knock();
            knockInterrupt.evaluation.addEvaluator(new IsWalkStepIn());
            knockInterrupt.evaluation.addEvaluator(new IsDamage { IsInverse = true });
            knockInterrupt.evaluation.addEvaluator(new IsDead { IsInverse = true });
            knockInterrupt.evaluation.addEvaluator(new IsNearFrontKnockable());
            
            SubGoalUpdater.addInterruptGoal(knockInterrupt);
		}

		protected override bool processOwn()
		{
            // The anger rate is 0 at or inside DistanceMid and 100 beyond it. For example, with
            // DistanceMid 5, a distance of 5 gives 0 and a distance of 5.1 gives 100.
            if (MyAction.DistanceEMCar <= MyThink.BattleDirectiveAxe.DistanceMid)
            {
                MyAction.setAngerRate(0.0f);
            }
            else
            {
                MyAction.setAngerRate(100.0f);
            }
			return true;
		}

		protected override void terminateOwn()
		{
			base.terminateOwn();
        }
    }
}
