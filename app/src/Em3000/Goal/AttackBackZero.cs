/*
 * Performs one action on the target, code 12 with 0, through a single Action sub-goal under the
 * Step selection mode, and keeps the code in _ActionCode. ActionZeroBase registers it behind a
 * Back evaluator.
 */
using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    public class AttackBackZero : Base
    {
        ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

            this._ActionCode = new ActionCode(12, 0);

            app.AI.CommonGoal.Action ActionTargetWithStick = new app.AI.CommonGoal.Action()
            {
                ActionCode = this._ActionCode
            };
            this.SubGoalUpdater.addBasicGoal(ActionTargetWithStick);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
