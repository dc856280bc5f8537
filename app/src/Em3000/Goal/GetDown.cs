/*
 * Queues a single GetDown action under step selection. Its own precondition always passes, so the
 * choice of when to climb down rests on the evaluators its owner attaches. Wander gates it on
 * Chapter3Battle2, a nearby up-down link, the enemy area, no damage and not having got down
 * already.
 */
using System;
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 降りる
    /// </summary>
    public class GetDown : Base
    {
        /// <summary>
        /// 被害者との状態
        /// </summary>
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return true;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            this._ActionCode = new ActionCode((int)Action.ActionNo.GetDown);

            AI.CommonGoal.Action goal = new AI.CommonGoal.Action()
            {
                ActionCode = this._ActionCode,
            };

            this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
