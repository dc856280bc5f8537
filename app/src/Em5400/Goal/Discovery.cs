/*
 * Goal for an Em5400 that has a target. Activation adds a Battle subgoal gated by IsBattleEnable,
 * selected by first score and re-evaluated every frame. Processing only keeps move desire updated.
 */
using app.Em5400.Evaluator;
using app.AI;

namespace app.Em5400.Goal {

    public class Discovery : Base {

        public override bool precondition() {
            return(hasTarget());
        }

        protected override void activateOwn() {
            base.activateOwn();
            AITarget target = new AITarget();
            target.TargetObj = Context.Target;

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.EveryFrame;
            Battle battle = new Battle();
            battle.evaluation.addEvaluator(new IsBattleEnable());
            SubGoalUpdater.addBasicGoal(battle);
        }

        protected override bool processOwn() {
            this.updateMoveDesire();
            return (true);
        }
    }
}
