/*
 * Runs a combo as a choice between a short slash and a closing rush, each gated on the current
 * short action type. Activation advances the short action state toward CommonPlayerDamageCut, then
 * adds both goals under first-score selection checked every frame. On termination, IsCombo is
 * cleared when the current short type's list entry leads next to CommonPlayerDamageCut.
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
    /// 攻撃 連続
    /// </summary>
    public class Combo : Base
    {
        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            MyAction.updateShortActionType(MyAction.ActionShortType, (int)Action.ActionShortTypeEnum.CommonPlayerDamageCut, true);

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;

            // 短斬り
            AttackShort basicGoal1 = new AttackShort();
            System.Collections.Generic.List<int> shortTypesForAttackShort = new System.Collections.Generic.List<int>();
            shortTypesForAttackShort.Add((int)Action.ActionShortTypeEnum.Common);
            shortTypesForAttackShort.Add((int)Action.ActionShortTypeEnum.DamageCut);
            // AttackShort is gated on the Common and DamageCut short types, and AttackRush only on
            // Combo. The two lists share no type.
            basicGoal1.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForAttackShort));
            this.SubGoalUpdater.addBasicGoal(basicGoal1);

            // 距離を詰める
            AttackRush   basicGoal2 = new AttackRush();
            System.Collections.Generic.List<int> shortTypesForAttackRush = new System.Collections.Generic.List<int>();
            shortTypesForAttackRush.Add((int)Action.ActionShortTypeEnum.Combo);
            basicGoal2.evaluation.addEvaluator(new IsCheckActionShort(shortTypesForAttackRush));
            this.SubGoalUpdater.addBasicGoal(basicGoal2);
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();


            // Every entry is checked, so duplicate IDs do no harm. With no matching entry, IsCombo
            // keeps whatever AttackRush left in it.
            for ( int i = 0;i < MyAction.ActionShortList.Count;i++ )
            {
                if ( MyAction.ActionShortList[i].ID == MyAction.ActionShortType 
                    && MyAction.ActionShortList[i].Next == (int)Action.ActionShortTypeEnum.CommonPlayerDamageCut )
                {
                    MyAction.IsCombo = false;
                }
            }
        }
    }
}
