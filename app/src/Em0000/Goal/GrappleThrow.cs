/*
 * Runs the grapple action against the context target through a pooled ActionTarget sub goal that
 * is created once in the constructor. Activation fetches the sub goal and sets its target; ending
 * sleeps this goal for 5.0, whatever the outcome.
 */
using via;

namespace app.Em0000.Goal
{
    public class GrappleThrow : Base
    {
        public enum GoalId
        {
            Throw,
        }

        public GrappleThrow()
        {
            // Unlike Attack, no stick value or target-direction request is set.
            SubGoalPool.pull((int)GoalId.Throw, new AI.CommonGoal.ActionTarget
            {
                ActionCode = new ActionCode((int)app.Em0000.Action.ActionNo.Grapple, 0),
                DoWaitPermitted = true
            });
        }

        /// <summary>
        /// Selectable only when the grapple action is permitted next and a target exists.
        /// </summary>
        public override bool precondition()
        {
            //--アクションチェック
            if (!this.Status.IsActionPermittedToNext((int)app.Em0000.Action.ActionNo.Grapple))
            {
                return false;
            }

            //--ターゲットのチェック
            if (!this.hasTarget())
            {
                return false;
            }

            return true;
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            var goal = this.SubGoalPool.fetch<AI.CommonGoal.ActionTarget>((int)GoalId.Throw);
            if (goal != null)
            {
                goal.Target = this.Context.target;
                this.SubGoalUpdater.addBasicGoal(goal);
            }
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            this.toSleep(5.0f);
        }
    }
}
