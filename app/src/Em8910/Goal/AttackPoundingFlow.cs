/*
 * Goal that runs a three-step pound. On activation it switches its sub-goal selection to Step mode
 * and queues ATK_PND_UP, ATK_PND_DOWN and ATK_PND_END in that order. The END action's
 * SuccessHandler sends the goal's success event, and a damage state sends a fail event instead.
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
    /// 触手攻撃叩き付けフローゴール。
    /// </summary>
    public class AttackPoundingFlow : app.Em8910.Goal.Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            // This is assigned before the actions are queued, so the Step setting is already in
            // place for all three sub-goals.
            SubGoalUpdater.basicGoalSelectSetting = new GoalArbitrator.Setting
            {
                selectMode = GoalArbitrator.Mode.Step,
                selectCycle = GoalArbitrator.Cycle.Permitted
            };

            {
                app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action();
                action.ActionCode = ActionID.ATK_PND_UP;
                SubGoalUpdater.addBasicGoal(action);
            }
            {
                app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action();
                action.ActionCode = ActionID.ATK_PND_DOWN;
                SubGoalUpdater.addBasicGoal(action);
            }
            {
                app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action();
                action.ActionCode = ActionID.ATK_PND_END;
                action.SuccessHandler += () =>
                {
                    this.sendSuccessEvent();
                };
                SubGoalUpdater.addBasicGoal(action);
            }
        }

        /// <summary>
        /// Unlike the single attack goals, this never returns base.processOwn. Outside damage it
        /// returns false, leaving success to the END action's callback.
        /// </summary>
        protected override bool processOwn()
        {
            if (MyStatus.IsDamage)
            {
                this.sendFailEvent();
                return true;
            }

            return false;
        }
    }
}
