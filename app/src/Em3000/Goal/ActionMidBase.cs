/*
 * Sets up this enemy's middle-range choice. It re-picks the mid action type, then fills the
 * sub-goal updater with StepIn and Zigzag approach goals chosen by the current battle mode. The
 * StepIn goals test IsCheckActionMid over types 0 to 3, the same values StepIn copies into the
 * short action type. Some goals also test HP against the axe directive's WalkZigzagHPRate. Modes
 * that reach the empty case add no sub-goal at all.
 */
using System.Collections.Generic;

using app;
using app.AI;
using app.AI.CommonGoal;

namespace app.Em3000.Goal
{
    public class ActionMidBase : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();

            // Runs before any goal is built, so the mid type that the IsCheckActionMid evaluators
            // below test has already been re-picked. The current type, 99 and false are passed as
            // they are.
            this.MyAction.updateMidActionType(this.MyAction.ActionMidType, 99, false);

            this.SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            this.SubGoalUpdater.basicGoalSelectCycle = app.AI.GoalArbitrator.Cycle.Permitted;

            switch (MyThink.BattleMode)
            {
                case Em3000Think.Mode.Chapter3Battle1:
                    StepIn StepIn1 = new StepIn();
                    var action1 = new List<int>{0, 1, 2, 3 };
                    StepIn1.evaluation.addEvaluator(new Evaluator.IsCheckActionMid(action1));
                    this.SubGoalUpdater.addBasicGoal(StepIn1);
                    break;
                case Em3000Think.Mode.Chapter3Battle1Final:
                    StepIn StepIn2 = new StepIn();
                    var action2 = new List<int> { 0, 1, 2, 3 };
                    StepIn2.evaluation.addEvaluator(new Evaluator.IsCheckActionMid(action2));
                    StepIn2.evaluation.addEvaluator(new Evaluator.IsHP(this.MyThink.BattleDirectiveAxe.WalkZigzagHPRate) { IsInverse = true });
                    this.SubGoalUpdater.addBasicGoal(StepIn2);

                    // In the final mode StepIn2 is always added, gated on HP with IsInverse set.
                    // One more goal is then added by a random draw. Both drawn options test the
                    // same WalkZigzagHPRate without inversion, so the side of that rate the HP
                    // lies on decides between StepIn2 and the drawn goal.
                    int randomValue = Util.getRandI(0, 1);
                    switch (randomValue)
                    {
                        case 0:
                            StepIn StepIn21 = new StepIn();
                            var action21 = new List<int> { 0, 1, 2, 3 };
                            StepIn21.evaluation.addEvaluator(new Evaluator.IsCheckActionMid(action21));
                            StepIn21.evaluation.addEvaluator(new Evaluator.IsHP(this.MyThink.BattleDirectiveAxe.WalkZigzagHPRate));
                            this.SubGoalUpdater.addBasicGoal(StepIn21);
                            break;
                        case 1:
                            Zigzag zigzag = new Zigzag();
                            zigzag.evaluation.addEvaluator(new Evaluator.IsHP(this.MyThink.BattleDirectiveAxe.WalkZigzagHPRate));
                            this.SubGoalUpdater.addBasicGoal(zigzag);
                            break;
                    }
                    break;
                case Em3000Think.Mode.Chapter3Battle2:
                case Em3000Think.Mode.Em8000Axe:
                    // Battle2 and the axe mode share one draw. A 0 adds a StepIn limited to mid
                    // types 0 to 3, and a 1 adds a Zigzag with no evaluator of its own.
                    int randomValue2 = Util.getRandI(0, 1);
                    switch (randomValue2)
                    {
                        case 0:
                            StepIn stepIn3 = new StepIn();
                            var action3 = new List<int> { 0, 1, 2, 3 };
                            stepIn3.evaluation.addEvaluator(new Evaluator.IsCheckActionMid(action3));
                            this.SubGoalUpdater.addBasicGoal(stepIn3);
                            break;
                        case 1:
                            Zigzag zigzag = new Zigzag();
                            this.SubGoalUpdater.addBasicGoal(zigzag);
                            break;
                    }
                    break;
                // These modes add no sub-goal, so only base.activateOwn and the mid type re-pick
                // above take effect.
                case Em3000Think.Mode._DO_NOT_USE_Chapter3Battle2Final:
                case Em3000Think.Mode.DebugWalk:
                case Em3000Think.Mode.Em8000Hand:
                    break;
            }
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
