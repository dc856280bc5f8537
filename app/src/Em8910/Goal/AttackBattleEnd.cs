/*
 * Goal that, on activation, queues a single action sub-goal with code ATK_PIERCE_BATTLE_END.
 * Unlike the other attack goals it adds no damage check, so processing is left to the base goal.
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
    /// 戦闘終了の触手攻撃貫通ゴール。
    /// </summary>
    public class AttackBattleEnd : app.Em8910.Goal.Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action();
            action.ActionCode = ActionID.ATK_PIERCE_BATTLE_END;
            SubGoalUpdater.addBasicGoal(action);
        }
    }
}
