/*
 * Goal that needs any context target. On activation it queues a pooled sub-goal chosen by battle
 * mode, re-selected every frame with FirstScore. processOwn returns true on every call.
 */
using app.AI;
using via;
using via.attribute;

namespace app.Em8100.Goal
{
    public class Discovery : Base
    {
        public override bool precondition()
        {
            return hasTarget(false);
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            var AITarget = new AITarget();
            AITarget.TargetObj = Context.Target;

            // 戦闘状況に応じて反応が変わる
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            // Modes other than Idle and Battle add no sub-goal; the pool indices 0 and 3 are used
            // as they stand.
            switch (MyThink.BattleMode)
            {
                case Em8100Think.Mode.Idle:
                    SubGoalUpdater.addBasicGoal(Pool.fetch(0));
                    break;

                case Em8100Think.Mode.Battle:
                    SubGoalUpdater.addBasicGoal(Pool.fetch(3));
                    break;
            }
        }

        protected override bool processOwn()
        {
            return true;
        }
    }
}
