/*
 * Turns the wandering enemy toward the player's side. Like Branch, it is refused in the three
 * Em8000 modes and whenever a target exists. Activation queues a Right or Left turn from a
 * 180-degree right test on the player position. Termination clears IsWanderTurn, the flag Wander
 * raises when its turn timer runs out.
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
    /// 徘徊　ターン
    /// </summary>
    public class TurnForWander : Base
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
            if (player == null)
            {
                // With no player, activation ends without queuing a turn.
                return;
            }

			if (MathEx.isRightDeg(this.GameObject.Transform, player.Transform.Position, 180))
			{
				this._ActionCode = new ActionCode((int)Action.ActionNo.TurnForWander, (int)Action.TurnForWander.Type.Right);
			}
			else
			{
				this._ActionCode = new ActionCode((int)Action.ActionNo.TurnForWander, (int)Action.TurnForWander.Type.Left);
			}
			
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
            // Clearing IsWanderTurn lets Wander resume its target and noise checks. Wander's
            // terminate handler on this goal also resets its turn timer.
            MyAction.IsWanderTurn = false;
        }
    }
}
