/*
 * Walks forward on the ground. A single GroundMove action pushes the GroundMove stick along the
 * owner's forward axis on each request, and its success ends the goal. A GroundToFly interrupt,
 * gated by the IsNotFindGround evaluator, is added alongside it. precondition is always true, so
 * the goal can start in any state.
 */
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Command;

namespace app.Em5400.Goal
{
    using Action = app.AI.CommonGoal.Action;
    public class Walk : Base
    {
        public override bool precondition()
        {
            return true;
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.FirstScore;

            Action walk = new Action();
            walk.ActionCode = new ActionCode(Em5400.Movement.Type.GroundMove);
            walk.RequestHandler += (code)=> {
                // The forward axis is re-read on every request, so the walk follows the owner's
                // current heading.
                MyAction.myCommandRequester.addRequestWithStickTargetDir(Em5400CommandID.GroundMove, 1f, Context.GameObject.Transform.AxisZ);
            };
            walk.SuccessHandler += () => {
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(walk);

            // The interrupt list uses first-score selection, with GroundToFly as its only entry.
            SubGoalUpdater.interruptGoalSelectMode = GoalArbitrator.Mode.FirstScore;
            var flyAction = new GroundToFly();
            flyAction.evaluation.addEvaluator(new Evaluator.IsNotFindGround());
            SubGoalUpdater.addInterruptGoal(flyAction);
        }
        protected override bool processOwn()
        {
            return false;
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
