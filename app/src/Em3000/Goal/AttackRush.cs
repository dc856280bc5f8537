/*
 * Queues one rush attack whose direction variant follows where the target stands relative to this
 * enemy, and arms the combo flags. Activation sets IsPreCombo, picks Forward, Back, Left or Right
 * from 90-degree tests against the target position, and hands the code to a target-bound action
 * with full stick input. On termination, IsPreCombo, if still set, is promoted to IsCombo. Combo
 * clears IsCombo again once the current short action's list entry leads next to
 * CommonPlayerDamageCut.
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
    /// 攻撃 連続 強＋強＋強式
    /// </summary>
    public class AttackRush : Base
    {
        /// <summary>
        /// 被害者との状態
        /// </summary>
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            // Activation reads Context.Target's transform directly, so the goal is only meant to
            // run with a target.
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // IsPreCombo is raised before the action is queued so terminateOwn can tell this goal
            // was activated. IsCombo is raised only if the flag is still set at that point.
            MyAction.IsPreCombo = true;
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // The four quadrant tests run in order, so the first match wins. If none matches,
            // _ActionCode stays the default code (No 0, Type 0).
            if (MathEx.isFrontDeg(this.GameObject.Transform, this.Context.Target.Transform.Position, 90))
            {
                this._ActionCode = new ActionCode((int)Action.ActionNo.AttackRush, (int)Action.AttackRush.Type.Forward);
            }
            else if (MathEx.isBackDeg(this.GameObject.Transform, this.Context.Target.Transform.Position, 90))
            {
                this._ActionCode = new ActionCode((int)Action.ActionNo.AttackRush, (int)Action.AttackRush.Type.Back);
            }
            else if (MathEx.isLeftDeg(this.GameObject.Transform, this.Context.Target.Transform.Position, 90))
            {
                this._ActionCode = new ActionCode((int)Action.ActionNo.AttackRush, (int)Action.AttackRush.Type.Left);
            }
            else if (MathEx.isRightDeg(this.GameObject.Transform, this.Context.Target.Transform.Position, 90))
            {
                this._ActionCode = new ActionCode((int)Action.ActionNo.AttackRush, (int)Action.AttackRush.Type.Right);
            }

            ActionTargetWithStick goal = new ActionTargetWithStick()
            {
                ActionCode              = this._ActionCode,
                Target                  = this.Context.Target,
                StickValue              = 1f,
                DoWaitPermitted         = true,
                RequestTargetDirectionOnExecute = true,
            };
            this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            // If something clears IsPreCombo while the rush runs, IsCombo is left untouched.
            if (MyAction.IsPreCombo)
            {
                MyAction.IsCombo = true;
            }
        }
    }
}
