/*
 * Chooses and launches one short-range attack from the short action type kept on MyAction. The
 * type is first re-picked or kept, then adjusted when isInEnemyExistAreaNoBlow holds. Each of the
 * three goals registered afterwards accepts only listed type values, so the final type decides
 * between AttackShort, AttackToGrapple and AttackRush.
 */
using System.Collections.Generic;

using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    public class ActionShortBase : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            // A type above 20 is always re-picked. A type of 20 or less is kept only while a combo
            // runs or StepIn has set IsStepInEnd. For example, type 19 with IsCombo true stays 19
            // and then matches AttackRush.
            if (this.MyAction.ActionShortType > 20)
            {
                this.MyAction.updateShortActionType(this.MyAction.ActionShortType, 99, false);
            }
            else if (!this.MyAction.IsCombo && !this.MyAction.IsStepInEnd)
            {
                this.MyAction.updateShortActionType(this.MyAction.ActionShortType, 99, false);
            }
            
            if (this.MyAction.isInEnemyExistAreaNoBlow()){
                // Types 2 and 7 become 1 here, and 1 is still in AttackShort's list.
                if (this.MyAction.ActionShortType == 2 || this.MyAction.ActionShortType == 7)
                {
                    this.MyAction.ActionShortType = 1;
                }
            }

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            AttackShort AttackShort = new AttackShort();
            var action1 = new List<int>{5, 17, 1, 6, 18, 2, 7};
            AttackShort.evaluation.addEvaluator(new Evaluator.IsCheckActionShort(action1));
            this.SubGoalUpdater.addBasicGoal(AttackShort);

            AttackToGrapple AttackToGrapple = new AttackToGrapple();
            AttackToGrapple.evaluation.addEvaluator(new Evaluator.IsTargetFront());
            // The grapple entry types also need the target in front. A type in none of the three
            // lists matches none of these evaluators.
            var action2 = new List<int>{9, 10, 12, 13, 14};
            AttackToGrapple.evaluation.addEvaluator(new Evaluator.IsCheckActionShort(action2));
            this.SubGoalUpdater.addBasicGoal(AttackToGrapple);

            AttackRush AttackRush = new AttackRush();
            var action3 = new List<int> { 19 };
            AttackRush.evaluation.addEvaluator(new Evaluator.IsCheckActionShort(action3));
            this.SubGoalUpdater.addBasicGoal(AttackRush);
        }

        protected override bool processOwn()
        {
            return true;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
