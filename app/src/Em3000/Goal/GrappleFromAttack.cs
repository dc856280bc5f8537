/*
 * Chooses the grapple that follows an attack-to-grapple transition, keyed on the short action type
 * that ended the combo. Activation clears IsHitAttackToGrapple and adds one Grapple interrupt goal
 * per short type, under first-score selection checked every frame. ComboLeft maps to NeckCutSingle
 * or NeckCut2 by a sku setting, SmashAttack to NeckCutSmash, ComboBack to GrabAttack,
 * LongLongCombo to Kubiori, AttackRush to Neckcut, ComboRight to Drag and LongCombo to Swing.
 * These are the short types AttackToGrapple reads.
 */
using System;
using System.Collections.Generic;
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Em3000.Evaluator;
using ItemID = app.ItemID;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 組み技に移行 → 組み技
    /// </summary>
    public class GrappleFromAttack : Base
    {
        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            // The flag is reset on each activation, so a value left from an earlier run is not
            // seen by this one.
            MyAction.IsHitAttackToGrapple = false;

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            // 組技  首狩り刺し
            if ( sku.SkuSettings.R6000_Player_NeckCut )
            {
                // Only one of the two ComboLeft grapples is ever added, so ComboLeft has exactly
                // one candidate whichever way the sku setting reads.
                Grapple basicGoal1 = new Grapple((int)Grapple.GrappleType.NeckCutSingle);
                System.Collections.Generic.List<int> shortTypesForNeckCutSingle = new System.Collections.Generic.List<int>();
                shortTypesForNeckCutSingle.Add((int)Action.ActionShortTypeEnum.ComboLeft);
                basicGoal1.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForNeckCutSingle));
                // Candidates go in as interrupt goals, unlike the single basic grapples that
                // FinishMove, GetOut and Throw queue.
                this.SubGoalUpdater.addInterruptGoal(basicGoal1);
            }
            else
            {
                // 組技  実況付肩越2
                Grapple basicGoal2 = new Grapple((int)Grapple.GrappleType.NeckCut2);
                System.Collections.Generic.List<int> shortTypesForNeckCut2 = new System.Collections.Generic.List<int>();
                shortTypesForNeckCut2.Add((int)Action.ActionShortTypeEnum.ComboLeft);
                basicGoal2.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForNeckCut2));
                this.SubGoalUpdater.addInterruptGoal(basicGoal2);
            }


            // 組技  首狩り刺し
            Grapple basicGoalC = new Grapple((int)Grapple.GrappleType.NeckCutSmash);
            // Each list below holds a single short type, and no type repeats across lists, so no
            // two grapples are gated on the same type.
            System.Collections.Generic.List<int> shortTypesForNeckCutSmash = new System.Collections.Generic.List<int>();
            shortTypesForNeckCutSmash.Add((int)Action.ActionShortTypeEnum.SmashAttack);
            basicGoalC.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForNeckCutSmash));
            this.SubGoalUpdater.addInterruptGoal(basicGoalC);

            // 組技　掴み攻撃
            Grapple basicGoal0 = new Grapple((int)Grapple.GrappleType.GrabAttack);
            System.Collections.Generic.List<int> shortTypesForGrabAttack = new System.Collections.Generic.List<int>();
            shortTypesForGrabAttack.Add((int)Action.ActionShortTypeEnum.ComboBack);
            basicGoal0.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForGrabAttack));
            this.SubGoalUpdater.addInterruptGoal(basicGoal0);

            // 組技　突っ込み首折
            Grapple basicGoal3 = new Grapple((int)Grapple.GrappleType.Kubiori);
            System.Collections.Generic.List<int> shortTypesForKubiori = new System.Collections.Generic.List<int>();
            // LongLongCombo and AttackRush both came through the front transition, yet each gets
            // its own grapple: Kubiori and Neckcut, with LongCombo's Swing as the third.
            shortTypesForKubiori.Add((int)Action.ActionShortTypeEnum.LongLongCombo);
            basicGoal3.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForKubiori));
            this.SubGoalUpdater.addInterruptGoal(basicGoal3);

            // 組技　前
            Grapple basicGoal4 = new Grapple((int)Grapple.GrappleType.Neckcut);
            System.Collections.Generic.List<int> shortTypesForNeckcut = new System.Collections.Generic.List<int>();
            shortTypesForNeckcut.Add((int)Action.ActionShortTypeEnum.AttackRush);
            basicGoal4.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForNeckcut));
            this.SubGoalUpdater.addInterruptGoal(basicGoal4);

            // 組技　引きずり
            Grapple basicGoal5 = new Grapple((int)Grapple.GrappleType.Drag);
            System.Collections.Generic.List<int> shortTypesForDrag = new System.Collections.Generic.List<int>();
            shortTypesForDrag.Add((int)Action.ActionShortTypeEnum.ComboRight);
            basicGoal5.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForDrag));
            this.SubGoalUpdater.addInterruptGoal(basicGoal5);

            // 組技　振り回し
            Grapple basicGoal6 = new Grapple((int)Grapple.GrappleType.Swing);
            System.Collections.Generic.List<int> shortTypesForSwing = new System.Collections.Generic.List<int>();
            shortTypesForSwing.Add((int)Action.ActionShortTypeEnum.LongCombo);
            basicGoal6.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForSwing));
            this.SubGoalUpdater.addInterruptGoal(basicGoal6);
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            // Nothing is restored here; IsHitAttackToGrapple is only reset at the next activation.
            base.terminateOwn();
        }
    }
}
