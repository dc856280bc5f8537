/*
 * Plays a ground menace display as a single MenaceGround movement action. It runs while the owner
 * is on the ground with move desire above the menace rate. It succeeds once battle starts or the
 * desire falls back.
 */
using app.AI;
using app.Command;

namespace app.Em5400.Goal
{
    public class MenaceGround : Base
    {
        public override bool precondition()
        {
            return MyStatus.IsGround && Context.moveDesire.Rate > Context.MenaceRate;
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            AI.CommonGoal.Action basic = new AI.CommonGoal.Action();
            basic.ActionCode = new ActionCode(Em5400.Movement.Type.MenaceGround);
            this.SubGoalUpdater.addBasicGoal(basic);
        }
        protected override bool processOwn()
        {
            // A desire exactly equal to the menace rate ends the goal, matching the strict
            // comparison in precondition.
            if (MyStatus.IsBattle || Context.moveDesire.Rate <= Context.MenaceRate)
            {
                sendSuccessEvent();
                return true;
            }
            return false;
        }
    }
}
