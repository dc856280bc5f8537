/*
 * Plays a short idle action while wandering with no target: either a stretch or a point toward the
 * player, chosen at random. It is refused in the three Em8000 battle modes and whenever a target
 * exists. While it runs, it fails as soon as a target or a heard noise node appears. Ending it
 * clears IsWanderBranch, which Wander raises when its branch timer has run out at a node change.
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
    /// 一行アクション集団
    /// </summary>
    public class Branch : Base
    {
        /// <summary>
        /// 被害者との状態
        /// </summary>
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Em8000Hand:
                case Em3000Think.Mode.Em8000Axe:
                case Em3000Think.Mode.Em8000Scissors:
                    return false;
            }

            return this.Context.Target == null;
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            via.GameObject player = SingletonBehavior<ObjectManager>.Instance.getPlayer();
            // Without a player, activation returns before queuing anything, so no action plays.
            if (player == null)
            {
                return;
            }

            // Picks 0 or 1 here, giving stretch or a point. Widening the range without adding a
            // case would leave _ActionCode at its default.
            int random = Util.getRandI(0, 1);
            switch (random)
            {
                // ストレッチ
                case 0:
                    this._ActionCode = new ActionCode((int)Action.ActionNo.Branch);
                    break;

                // 指差し
                case 1:

                    // Any player position that fails the 180-degree right test gets BranchL,
                    // whatever its direction.
                    if ( MathEx.isRightDeg(this.GameObject.Transform, player.Transform.Position, 180) )
                    {
                        this._ActionCode = new ActionCode((int)Action.ActionNo.TurnForWander, (int)Action.TurnForWander.Type.BranchR);
                    }
                    else
                    {
                        this._ActionCode = new ActionCode((int)Action.ActionNo.TurnForWander, (int)Action.TurnForWander.Type.BranchL);
                    }

                    break;
            }


            AI.CommonGoal.Action goal = new AI.CommonGoal.Action()
            {
                ActionCode = this._ActionCode,
            };

            this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override bool processOwn()
        {
            // Each call checks both conditions, so the idle action is abandoned once a target is
            // acquired or a noise is heard.
            if ( this.Context.Target != null )
            {
                this.sendFailEvent();
            }

            if ( MyAction.HearingNode != null )
            {
                this.sendFailEvent();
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
