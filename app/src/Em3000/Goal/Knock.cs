/*
 * Delivers one close-range knock whose form depends on where the target stands. A target that
 * passes the 180-degree front test gets the Forward knock as a target-bound action with full stick
 * input. Any other position gets the Back knock as a plain action that carries no target.
 */
using System;
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using ItemID = app.ItemID;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 攻撃 近めの単発
    /// </summary>
    public class Knock : Base
    {
        /// <summary>
        /// 被害者との状態
        /// </summary>
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // Anything failing this test falls to Back. Unlike AttackRush, there is no left or
            // right variant.
            if (MathEx.isFrontDeg(this.GameObject.Transform, this.Context.Target.Transform.Position, 180))
            {
                this._ActionCode = new ActionCode((int)Action.ActionNo.AttackKnock, (int)Action.AttackKnock.Type.Forward);

                ActionTargetWithStick goalF = new ActionTargetWithStick()
                {
                    ActionCode = this._ActionCode,
                    Target = this.Context.Target,
                    StickValue = 1f,
                    DoWaitPermitted = true,
                    RequestTargetDirectionOnExecute = true,
                };
                this.SubGoalUpdater.addBasicGoal(goalF);
            }
            else
            {
                this._ActionCode = new ActionCode((int)Action.ActionNo.AttackKnock, (int)Action.AttackKnock.Type.Back);

                AI.CommonGoal.Action goalF = new AI.CommonGoal.Action()
                {
                    ActionCode = this._ActionCode,
                };
                this.SubGoalUpdater.addBasicGoal(goalF);
            }
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
