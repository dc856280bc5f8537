/*
 * Idles on the ground outside battle. It adds four basic sub-goals picked at random on an
 * elapsed-seconds cycle: wait (weight 10), walk (weight 5), and turns toward the owner's left and
 * right. The goal succeeds once move desire exceeds the menace rate, a target appears, or the
 * owner is flying.
 */
using app.AI;
using app.AI.CommonGoal;
using app.AI.CommonEvaluator;
using app.Command;

namespace app.Em5400.Goal
{
    using Action = app.AI.CommonGoal.Action;
    public class GroundWait : Base
    {
        public override bool precondition()
        {
            if(Context.currentThinkState == ThinkState.NoSearch)
            {
                return false;
            }
            return !MyStatus.IsBattle && MyStatus.IsGround;
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            // The weights 10 and 5 bias the random pick toward waiting over walking. The turn
            // goals keep their default weight.
            this.SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Random;
            this.SubGoalUpdater.basicGoalSelectCycle = GoalArbitrator.Cycle.ElapsedSec;

            Action wait = new Action();
            wait.scoreWeight = 10f;
            wait.ActionCode = new ActionCode(Em5400.Movement.Type.Wait);
            this.SubGoalUpdater.addBasicGoal(wait);

            Action walk = new Action();
            walk.scoreWeight = 5f;
            walk.ActionCode = new ActionCode(Em5400.Movement.Type.Walk);
            this.SubGoalUpdater.addBasicGoal(walk);

            // Both turn directions come from the owner's local X axis at activation. They do not
            // follow later rotation.
            Turn turn = new Turn(MathEx.normalize(-Context.GameObject.Transform.AxisX));
            this.SubGoalUpdater.addBasicGoal(turn);

            turn = new Turn(MathEx.normalize(Context.GameObject.Transform.AxisX));
            this.SubGoalUpdater.addBasicGoal(turn);
        }
        protected override bool processOwn()
        {
            // Move desire above the menace rate is the same condition that lets MenaceGround
            // start.
            if(Context.moveDesire.Rate > Context.MenaceRate || hasTarget() || MyStatus.IsFly)
            {
                sendSuccessEvent();
                return true;
            }
            return false;
        }
    }
}
