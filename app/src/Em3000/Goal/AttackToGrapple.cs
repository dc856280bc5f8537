/*
 * Starts the transition from a finished combo into a grapple. Activation maps the last short
 * action type to a transition variant (front, back, left, right or the second front variant). It
 * upgrades that variant to its EX form when IsStepInEnd is set, and queues it as a target-bound
 * action with full stick input. GrappleFromAttack reads the same short action types to choose
 * which grapple follows the transition.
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
    /// 攻撃 連続 → 組み技に移行
    /// </summary>
    public class AttackToGrapple : Base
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

            // The transition variant comes from the last short action, so it must be read before
            // anything updates ActionShortType. Any other action type leaves _ActionCode at its default.
            switch ( MyAction.ActionShortType )
            {
                // AttackRush, LongCombo and LongLongCombo share the front transition here.
                // GrappleFromAttack tells them apart later and maps them to Neckcut, Swing and
                // Kubiori.
                case (int)Action.ActionShortTypeEnum.AttackRush:
                case (int)Action.ActionShortTypeEnum.LongCombo:
                case (int)Action.ActionShortTypeEnum.LongLongCombo:
                    this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Front);
                    // Each case builds the plain variant first and replaces it when IsStepInEnd is
                    // true. For example, ComboBack with IsStepInEnd set ends as
                    // AttackToGrappel_Back_EX, and with it clear as AttackToGrappel_Back.
                    if (MyAction.IsStepInEnd)
                    {
                        this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Front_EX);
                    }
                    break;
                case (int)Action.ActionShortTypeEnum.ComboBack:
                    this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Back);
                    if (MyAction.IsStepInEnd)
                    {
                        this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Back_EX);
                    }
                    break;
                case (int)Action.ActionShortTypeEnum.ComboLeft:
                    this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Left);
                    if (MyAction.IsStepInEnd)
                    {
                        this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Left_EX);
                    }
                    break;
                case (int)Action.ActionShortTypeEnum.ComboRight:
                    this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Right);
                    if (MyAction.IsStepInEnd)
                    {
                        this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Right_EX);
                    }
                    break;
                // SmashAttack is the only short type mapped to the Front2 pair, and
                // GrappleFromAttack answers it with NeckCutSmash.
                case (int)Action.ActionShortTypeEnum.SmashAttack:
                    this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Front2);
                    if (MyAction.IsStepInEnd)
                    {
                        this._ActionCode = new ActionCode((int)Action.ActionShortTypeEnum.AttackToGrapple, (int)ActionCode.CodeAttackToGrapple.AttackToGrappel_Front2_EX);
                    }
                    break;
            }

            // There is no direction test here, unlike AttackRush. The variant is fixed by the case
            // above, and the goal has the same shape as the rush: target, full stick and wait
            // permitted.
            ActionTargetWithStick goal = new ActionTargetWithStick()
            {
                ActionCode      = this._ActionCode,
                Target          = this.Context.Target,
                StickValue      = 1f,
                DoWaitPermitted = true,
                RequestTargetDirectionOnExecute = true,
            };

            this.SubGoalUpdater.addBasicGoal(goal);
        }

        protected override void terminateOwn()
        {
            // This goal clears no flag and never writes ActionShortType, so the type used above is
            // still in place when GrappleFromAttack reads it.
            base.terminateOwn();
        }
    }
}
