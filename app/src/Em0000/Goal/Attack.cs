/*
 * Makes this enemy perform its attack action against the context target through a pooled
 * ActionTargetWithStick sub goal. The sub goal is built once in the constructor, then fetched and
 * aimed at the current target on each activation. Ending the goal puts it to sleep for 5.0,
 * whatever the outcome.
 */
using via;

namespace app.Em0000.Goal
{
    public class Attack : Base
    {
        public enum GoalId
        {
            AttackKnife,
        }

        public Attack()
        {
            // Configured with stick value 1.0, CancelableEnd and DoWaitPermitted set, and the
            // target direction requested on execute.
            SubGoalPool.pull((int)GoalId.AttackKnife, new AI.CommonGoal.ActionTargetWithStick
            {
                ActionCode = new ActionCode((int)app.Em0000.Action.ActionNo.Attack, 0),
                StickValue = 1.0f,
                CancelableEnd = true,
                DoWaitPermitted = true,
                RequestTargetDirectionOnExecute = true,
            });
        }

        /// <summary>
        /// Selectable only when the status allows switching to the attack action next and a target
        /// exists.
        /// </summary>
        public override bool precondition()
        {
            //--アクションチェック
            if (!this.Status.IsActionPermittedToNext((int)app.Em0000.Action.ActionNo.Attack))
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
            var goal = this.SubGoalPool.fetch<AI.CommonGoal.ActionTargetWithStick>((int)GoalId.AttackKnife);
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
