/*
 * Runs the resting phase: a Rest basic goal plays while a leave timer counts up. When the timer
 * fires, IsLeaveDelayEnd lets the Chapter3Battle1Leave interrupt through. Each process step checks
 * for death first, reports success once IsRestOrder is cleared, then updates the leave flag.
 */
using app.AI;
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
    public class Chapter3Battle1RestBase : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            var aitarget = new AITarget();
            aitarget.TargetObj = Context.Target;

            // The timer length is the directive's LeaveTime. IsLeaveDelayEnd is cleared at the
            // same time, so a value left from an earlier run cannot release the leave early.
            _TimerLeave.set(MyThink.BattleDirective.common.LeaveTime, false, TinyTimer.Mode.Up);
            MyAction.IsLeaveDelayEnd = false;

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            // The cycle here is Permitted, unlike EveryFrame in the parent Chapter3Battle1Rest.
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            SubGoalUpdater.addBasicGoal(new Rest());

            var leave = new Chapter3Battle1Leave();
            leave.evaluation.addEvaluator(new IsLeave() { IsInverse = true });
            leave.evaluation.addEvaluator(new IsLeaveDelayEnd());

            SubGoalUpdater.addInterruptGoal(leave);
        }
        protected override bool processOwn()
        {
            if (MyStatus.IsDead || MyAction.isPLDead())
            {
                sendFailEvent();
                return true;
            }
            if (!MyAction.IsRestOrder)
            {
                // There is no return after success, so the timer check below still runs in this
                // step.
                sendSuccessEvent();
            }

            if (_TimerLeave.checkUpdate())
            {
                MyAction.IsLeaveDelayEnd = true;
            }
            return true;
        }

        TinyTimer _TimerLeave = new TinyTimer();
    }
}
