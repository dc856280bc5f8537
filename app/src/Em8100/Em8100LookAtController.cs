
/*
 * Sets up the Em8100 look-at controller so that its basic goal selection uses FirstScore mode, is
 * rerun every frame, and holds a single TargetLookAt goal.
 */
using via;

using app.AI;

namespace app.Em8100
{
    public class Em8100LookAtController : LookAtController
    {
        protected override void doAwake()
        {
            base.doAwake();
        }

        protected override void createGoal()
        {
            LookAtUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            LookAtUpdater.basicGoalSelectCycle = AI.GoalArbitrator.Cycle.EveryFrame;
            LookAtUpdater.addBasicGoal(new TargetLookAt());
        }
    }

}
