/*
 * Parent goal that clears any combo and offers three follow sub-goals, picked with FirstScore when
 * permitted. Follow ends at the directive's mid distance and carries a 90-degree Front evaluator
 * on the target plus the Front status check. FollowR carries the Right status check, and FollowL
 * the Left status check.
 */
using app.AI;
using app.AI.CommonEvaluator;
using app.Em8100.Evaluator;
using via;
using via.attribute;

namespace app.Em8100.Goal
{
    public class FollowBase : Base
    {
        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            MyAction.clearCombo();

            var AITarget = new AITarget { TargetObj = Context.Target };

            // In Grab status, none of the three status evaluators attached below passes.
            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.Permitted;

            var FollowActionScore = new Follow(MyThink.BattleDirective.battle.DistanceMid);
            FollowActionScore.evaluation.addEvaluator(new Front(AITarget, 90.0f));
            FollowActionScore.evaluation.addEvaluator(new IsBattleStatusFront());
            SubGoalUpdater.addBasicGoal(FollowActionScore);

            var FollowRightActionScore = new FollowR();
            FollowRightActionScore.evaluation.addEvaluator(new IsBattleStatusRight());
            SubGoalUpdater.addBasicGoal(FollowRightActionScore);

            var FollowLeftActionScore = new FollowL();
            FollowLeftActionScore.evaluation.addEvaluator(new IsBattleStatusLeft());
            SubGoalUpdater.addBasicGoal(FollowLeftActionScore);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
