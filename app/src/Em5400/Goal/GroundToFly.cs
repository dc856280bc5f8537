/*
 * Makes the enemy take off: activation queues a Ground2Fly action as a sub-goal, and the
 * precondition admits the goal just while the status reports the enemy is on the ground.
 */
using app.AI.CommonGoal;
using app.Command;

namespace app.Em5400.Goal
{
    using Action = app.AI.CommonGoal.Action;
    /// <summary>
    /// Starts the ground-to-fly takeoff action; it is valid only while on the ground.
    /// </summary>
    public class GroundToFly : Base
    {
        public override bool precondition()
        {
            return MyStatus.IsGround;
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            // Under FirstScore, the sub-goal updater runs the first basic goal whose evaluation
            // passes.
            this.SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;

            Action basic = new Action();
            basic.ActionCode = new ActionCode(Em5400.Movement.Type.Ground2Fly);
            this.SubGoalUpdater.addBasicGoal(basic);
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
