/*
 * Sets up a throw against the current target. Activation wraps the target in an AITarget, sets
 * both anger rates to 100, and adds a Throw goal with an InRange evaluator at the chapter3Battle2
 * short distance; Throw then chooses over or behind.
 */
using app;
using app.AI;
using app.Collision;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using ItemID = app.ItemID;

namespace app.Em3000.Goal
{
    /// <summary>
    /// 投げ
    /// </summary>
    public class Thrown : Base
    {
        public override bool precondition()
        {
            return this.hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();

            AITarget target = new AITarget()
            {
                TargetObj = this.Context.Target,
            };

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;
            MyAction.setAngerRate(100f, 100f);

            Throw basicGoal2 = new Throw();
            // GetOut builds the same kind of check with chapter3Battle1's distance.
            basicGoal2.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(target, MyThink.BattleDirective.chapter3Battle2.DistanceShort));
            this.SubGoalUpdater.addBasicGoal(basicGoal2);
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
