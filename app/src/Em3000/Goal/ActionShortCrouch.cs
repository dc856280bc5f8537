/*
 * Fixes the short action type against a crouching target, then adds three attack goals that each
 * compare that type with their own list. The value written here decides which goal, if any, can
 * score. The plain case gives type 2, which is in the AttackShort list. The no-blow override gives
 * type 1, which is in the same list.
 */
using System.Collections.Generic;

using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    /// <summary>
    /// Short action set against a crouching target. Without a combo or step-in it always uses type
    /// 2.
    /// </summary>
    public class ActionShortCrouch : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();            

            // With a combo or step-in pending, the type chosen earlier is kept. A kept type that
            // is in none of the three lists leaves no attack goal able to score.
            if (!this.MyAction.IsCombo && !this.MyAction.IsStepInEnd)
            {
                this.MyAction.ActionShortType = 2;
            }

            // In an area with no blow, type 1 is forced over whatever was set above.
            if (this.MyAction.isInEnemyExistAreaNoBlow())
            {
                this.MyAction.ActionShortType = 1;
            }

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            AttackShort AttackShort = new AttackShort();
            var action1 = new List<int> { 5, 17, 1, 6, 18, 2, 7 };
            AttackShort.evaluation.addEvaluator(new Evaluator.IsCheckActionShort(action1));
            this.SubGoalUpdater.addBasicGoal(AttackShort);

            // The values set above, 1 and 2, never match this list, so this grab goal can score
            // only for a kept type such as 9 or 13.
            AttackToGrapple AttackToGrapple = new AttackToGrapple();
            AttackToGrapple.evaluation.addEvaluator(new Evaluator.IsTargetFront());
            var action2 = new List<int> { 9, 10, 12, 13, 14 };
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
