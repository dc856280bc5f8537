/*
 * Runs one zero-distance attack. It picks action code (11, 8), or (11, 7) when the lost-arm
 * controller exists and reports a lost arm. It hands that code to a single ActionTargetWithStick
 * sub-goal that faces the current target at full stick value.
 */
using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    /// <summary>
    /// Close attack at zero distance, with a separate motion when an arm is lost.
    /// </summary>
    public class AttackZero : Base
    {
        ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // Step mode runs the single action goal below.
            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.Step;

            _ActionCode = new ActionCode(11, 8);
            // The null check comes first, so an enemy without that controller keeps (11, 8)
            // instead of failing on the IsLostArm read.
            if (this.MyAction.Em8000LostController != null && this.MyAction.Em8000LostController.IsLostArm)
            {
                _ActionCode = new ActionCode(11, 7);
            }

            ActionTargetWithStick ActionTargetWithStick = new ActionTargetWithStick()
            {
                ActionCode = this._ActionCode,
                Target = this.Context.Target,
                StickValue = 1f,
                DoWaitPermitted = true,
                RequestTargetDirectionOnExecute = true
            };
            this.SubGoalUpdater.addBasicGoal(ActionTargetWithStick);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
