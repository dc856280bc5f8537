/*
 * Obsolete goal that halts the enemy while no target is known. In hand or axe mode it runs a
 * single action subgoal; in scissors or any other mode it adds nothing. It fails once a target
 * appears, and its termination clears IsWanderBranch, the flag that Em8000Wander raises when its
 * route changes.
 */
namespace app.Em8000.Goal
{
    using app.Em3000.Goal;
    using app.AI;
    using app.AI.CommonGoal;

    using System;

    // 物陰で止まる処理
    [Obsolete]
    public class Em8000Branch : Em3000.Goal.Base
    {
        public override bool precondition()
        {
            return Context.Target == null;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Em8000Hand:
                    break;

                case Em3000Think.Mode.Em8000Axe:
                    break;

                // ハサミ時は立ち止まらない
                case Em3000Think.Mode.Em8000Scissors:
                    return;

                default:
                    return;
            }

            // 優先度を「ステップ順」に設定
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // This is the only subgoal under Step selection; scissors and unknown modes have
            // already returned before this point.
            app.AI.CommonGoal.Action action = new app.AI.CommonGoal.Action();
            action.ActionCode = new ActionCode(9);

            SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {
            if (Context.Target != null)
            {
                sendFailEvent();
            }

            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            MyAction.IsWanderBranch = false;
        }
    }
}
