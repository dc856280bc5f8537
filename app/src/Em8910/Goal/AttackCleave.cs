/*
 * Goal that queues one ATK_SWING action sub-goal when activated, then fails itself if the enemy is
 * hit while it runs.
 */
using app.AI;
using app.AI.CommonGoal;
using app.Em8910;
using app.Em8910.Goal;
using System;
using via;
using via.attribute;

namespace app.Em8910.Goal
{
    /// <summary>
    /// 触手攻撃なぎ払いゴール。
    /// </summary>
    public class AttackCleave : app.Em8910.Goal.Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action();
            action.ActionCode = ActionID.ATK_SWING;
            SubGoalUpdater.addBasicGoal(action);
        }

        /// <summary>
        /// In a damage state this sends a fail event and returns true without calling
        /// base.processOwn; otherwise the base result is returned.
        /// </summary>
        protected override bool processOwn()
        {
            if (MyStatus.IsDamage)
            {
                this.sendFailEvent();
                return true;
            }

            return base.processOwn();
        }
    }
}
