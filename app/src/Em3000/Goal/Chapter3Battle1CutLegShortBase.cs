/*
 * Runs one attack-to-grapple attempt while the player's Base input layer is switched off.
 * Activation forces the short action type to 3 unless step-in has ended, and the AttackToGrapple
 * goal is gated on that type being 3 and on IsTargetFront. Termination resets the action type and
 * restores player input. If the attack did not hit into a grapple, it also shows a message, arms
 * the message delay and clears IsCutLeg.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3000.Evaluator;
using app.Collision;
using via;
using via.effect;
using via.gui;
using via.navigation;
using via.render;
using via.storage;

namespace app.Em3000.Goal
{
    public class Chapter3Battle1CutLegShortBase : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            if (!this.MyAction.IsStepInEnd)
            {
                // The value matches the single entry in the IsCheckActionShort list below. When
                // step-in has ended, the existing type is kept and that check may not match.
                this.MyAction.ActionShortType = 3;
            }
            via.GameObject player = ObjectManager.Instance.getPlayer();
            if (player != null)
            {
                // Kept so terminateOwn can undo the switch. With no player or no order interface,
                // input is never disabled and nothing is restored.
                this.PLOrder = Util.getCharacterOrder<IPlayerOrder>(player);
                if (this.PLOrder != null)
                {
                    this.PLOrder.switchPlayerOperatable(false, PlayerDefine.OperationLayer.Base);
                }
            }
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;
            AttackToGrapple attackToGrapple = new AttackToGrapple();
            attackToGrapple.evaluation.addEvaluator(new IsTargetFront());
            List<int> list = new List<int>();
            list.Add(3);
            attackToGrapple.evaluation.addEvaluator(new IsCheckActionShort(list));
            SubGoalUpdater.addBasicGoal(attackToGrapple);
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
            this.MyAction.setActionType();
            if (this.PLOrder != null)
            {
                this.PLOrder.switchPlayerOperatable(true, PlayerDefine.OperationLayer.Base);
            }
            // On a hit, IsCutLeg stays set, so the cut-leg precondition still holds; only a miss
            // clears it.
            if (!this.MyAction.IsHitAttackToGrapple)
            {
                this.MessageID = MsgID.c31_em3050_5010;
                DrawMessageParam param = new DrawMessageParam(base.Context.GameObject, null);
                this.MyAction.MessageHandle = MessageSystem.Instance.drawMessage(this.MessageID, param, true);
                this.MyAction.MessageDelay = this.MyThink.BattleDirective.chapter3Battle1.MessageDelay;
                this.MyAction.IsMessageDelayTimerSetEnd = false;
                this.MyAction.IsCutLeg = false;
            }
        }

        private Guid MessageID;

        private IPlayerOrder PLOrder;
    }
}
