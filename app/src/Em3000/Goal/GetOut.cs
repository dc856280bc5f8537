/*
 * Starts the CommonGetOut grapple against the current target. Activation wraps the target in an
 * AITarget, sets both anger rates to 100, and adds the grapple with an InRange evaluator at the
 * chapter3Battle1 short distance.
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
    /// 出る
    /// </summary>
    public class GetOut : Base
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

            Grapple basicGoal = new Grapple((int)Action.Grapple.Type.CommonGetOut);
            // Thrown builds the same kind of range check but reads chapter3Battle2's distance.
            basicGoal.evaluation.addEvaluator(new app.AI.CommonEvaluator.InRange(target, MyThink.BattleDirective.chapter3Battle1.DistanceShort));
            this.SubGoalUpdater.addBasicGoal(basicGoal);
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
