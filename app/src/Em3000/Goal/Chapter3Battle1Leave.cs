/*
 * Sends the enemy to the nearest knockable object while a rest order stands, then takes it out of
 * play. Activation fails at once if no knockable is found. Otherwise LeaveStatus becomes Leave,
 * and a move subgoal runs with an OpenDoor interrupt for doors on the route. On arrival, the
 * success handler clears IsRestOrder, which is the precondition of both this goal and
 * Chapter3Battle1Rest.
 */
using app.Em3000.Evaluator;

namespace app.Em3000.Goal
{
    public class Chapter3Battle1Leave : Base
    {
        public override bool precondition()
        {
            return MyAction.IsRestOrder;
        }
        protected override void activateOwn()
        {
            base.activateOwn();

            MyAction.IsWalkSlow = false;

            // The search starts from this enemy's own GameObject, and the result becomes the move
            // target.
            var knockable = MyAction.getNearEMKnockable(Context.GameObject);
            if (knockable == null)
            {
                sendFailEvent();
                return;
            }

            MyAction.LeaveStatus = Chapter3Battle1Rest.LeaveStatus.Leave;

            Target = knockable;


            var mv = new MoveToTarget()
            {
                target = Target,
                startupWaitForNav = true,
                endDistance = 2.0f,
            };
            mv.SuccessHandler += () =>
            {
                MyAction.LeaveStatus = Chapter3Battle1Rest.LeaveStatus.Arrive;
                MyAction.IsRestOrder = false;
                // The mansion AI for Em3000 is switched off only in Chapter3Battle1 mode.
                if (MyThink.BattleMode == Em3000Think.Mode.Chapter3Battle1)
                {
                    AI.MansionAI.Instance.setEnableMansionAI(EnemyID.Em3000, false);
                }

                // The GameObject is made inactive before the success event is sent.
                Util.setActive(Context.GameObject, false);
                sendSuccessEvent();

            };
            SubGoalUpdater.addBasicGoal(mv);

            var interrupt = new OpenDoor();
            // Door opening needs the current route to be near a door together with IsOpenDoor with
            // IsInverse set.
            interrupt.evaluation.addEvaluator(
                new AI.CommonEvaluator.CurrentRouteNearDoor());
            interrupt.evaluation.addEvaluator(new IsOpenDoor() { IsInverse = true });
            SubGoalUpdater.addInterruptGoal(interrupt);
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
