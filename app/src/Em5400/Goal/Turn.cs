/*
 * Turns the owner toward a direction fixed at construction. When the Turn movement is permitted
 * next, it runs one Turn action whose requests push the Turn stick toward that direction. The goal
 * succeeds when that action succeeds, and processOwn never ends it on its own.
 */
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Command;

namespace app.Em5400.Goal
{
    using Action = app.AI.CommonGoal.Action;
    public class Turn : Base
    {
        /// <summary>
        /// Direction fixed for the goal's lifetime. GroundWait passes normalized copies of the
        /// owner's local X axis.
        /// </summary>
        private via.vec3 TargetDir;

        public Turn(via.vec3 dir)
        {
            TargetDir = dir;
        }

        public override bool precondition()
        {
            if (MyStatus.IsActionPermittedToNext(Movement.Type.Turn))
            {
                return true;
            }
            return false;
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            Action Main = new Action();
            Main.ActionCode = new ActionCode(Movement.Type.Turn);
            Main.RequestHandler += (code)=> {
                MyAction.myCommandRequester.addRequestWithStickTargetDir(EnemyCommonID.Turn, 1f, TargetDir);
            };
            Main.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };

            this.SubGoalUpdater.addBasicGoal(Main);
        }
        protected override bool processOwn()
        {
            return false;
        }
    }
}
