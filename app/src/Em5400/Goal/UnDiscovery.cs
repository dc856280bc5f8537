/*
 * Goal that clears isAttackThink on activation. It adds GroundWait as the basic subgoal and
 * FlyToGround, then MenaceGround, as interrupt goals, with both lists selected by first score.
 * Processing updates move desire, which can set a target.
 */
using app.AI;

namespace app.Em5400.Goal {

    public class UnDiscovery : Base {
        protected override void activateOwn() {
            base.activateOwn();
            Context.isAttackThink = false;

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            GroundWait groundWait = new GroundWait();
            SubGoalUpdater.addBasicGoal(groundWait);

            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            FlyToGround flyToGround = new FlyToGround();
            SubGoalUpdater.addInterruptGoal(flyToGround);

            MenaceGround menaceGround = new MenaceGround();
            SubGoalUpdater.addInterruptGoal(menaceGround);
        }

        protected override bool processOwn() {
            this.updateMoveDesire();
            return (true);
        }
    }
}
