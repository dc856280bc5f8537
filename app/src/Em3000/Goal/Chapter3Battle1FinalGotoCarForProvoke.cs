/*
 * Walks the enemy to the front of the car so it can provoke the player. Activation resets the walk
 * and drive flags and fails at once when there is no car object. Otherwise it adds a move subgoal,
 * whose success marks arrival and reports success, plus a Knock interrupt that can cut in along
 * the way. Each process step fails the goal once isSpaceProvoke returns false.
 */
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
    public class Chapter3Battle1FinalGotoCarForProvoke : Base
    {
        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // The flags are reset before the car check, so they are cleared even when activation
            // then fails.
            MyAction.IsWalkSlow = false;
            MyAction.PLDriveStatus = Chapter3Battle1FinalDrivePL.PLDriveStatus.GotoCarFront;
            MyAction.GetOffCarStatus = Chapter3Battle1Final.GetOffCarStatus.Non;
            MyAction.RideCarStatus = Chapter3Battle1Final.RideCarStatus.Non;

            if (MyAction.CarObj == null)
            {
                // Returning here adds no subgoals, so nothing moves after the fail event.
                sendFailEvent();
                return;
            }

            if (MyAction.setProvokeMessage())
            {
                // The delay flag is cleared only when setProvokeMessage returns true.
                MyAction.IsMessageDelayTimerSetEnd = false;
            }

            if (MyAction.CarProvokeFrontPos != null)
            {
                // When no provoke position is set, the Target already held is kept.
                Target = MyAction.CarProvokeFrontPos;
            }

            // Waits for navigation before starting and ends within 1.0 of the target.
            var mv = new MoveToTarget()
            {
                target = Target,
                startupWaitForNav = true,
                endDistance = 1.0f,
            };
            mv.SuccessHandler += () =>
            {
                MyAction.PLDriveStatus = Chapter3Battle1FinalDrivePL.PLDriveStatus.ArriveCarFront;
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(mv);


            var interrupt = new Knock();
            interrupt.evaluation.addEvaluator(new IsWalkStepIn());
            interrupt.evaluation.addEvaluator(new IsDamage() { IsInverse = true });
            interrupt.evaluation.addEvaluator(new IsDead() { IsInverse = true });
            interrupt.evaluation.addEvaluator(new IsNearFrontKnockable());

            SubGoalUpdater.addInterruptGoal(interrupt);
        }

        protected override bool processOwn()
        {
            // Both paths return true; they differ only in the status reset and the fail event.
            if (!MyAction.isSpaceProvoke())
            {
                MyAction.PLDriveStatus = Chapter3Battle1FinalDrivePL.PLDriveStatus.Non;
                sendFailEvent();
                return true;
            }
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

        }
    }
}
