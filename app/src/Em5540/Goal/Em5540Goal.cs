/*
 * Defines the goal tree for this enemy's AI. Em5540Think registers Discovery and UnDiscovery as
 * basic goals and Dead as an interrupt goal. Base caches the status interface in doSetup, so
 * preconditions that read MyStatus depend on setup having run. Discovery needs a target and adds
 * an Attack subgoal. Attack needs the status to report the target in reach, and it runs action 1
 * until that action succeeds. Dead runs action 3 once the status reports death.
 */
using System;

namespace app.Em5540.Goal
{
    public abstract class Base : AI.AIGoal<Em5540Think>
    {
        protected via.GameObject Target;

        protected IEm5540Status MyStatus;
        /// <summary>
        /// The status is looked up from the context's object here, so goals see the same status
        /// that Em5540Order and Em5540Think change.
        /// </summary>
        protected override void doSetup()
        {
            base.doSetup();
            MyStatus = Context.GameObject.getCharacterStatus<IEm5540Status>();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
        }

        /// <summary>
        /// Context.Target is the think component's current target, which Em5540Think.updateTarget
        /// fills with the player.
        /// </summary>
        protected bool hasTarget()
        {
            return Context.Target != null;
        }

        protected bool isChangeTarget()
        {
            return Target != Context.Target;
        }
    }

    public class UnDiscovery : Base
    {
        protected override void activateOwn()
        {
            base.activateOwn();
            SubGoalUpdater.basicGoalSelectMode = app.AI.GoalArbitrator.Mode.FirstScore;
            var action = new app.AI.CommonGoal.Action();
            action.ActionCode = new ActionCode(0);
        }

        protected override bool processOwn()
        {
            // A success event fires as soon as a target exists, which ends this goal so that
            // Discovery, whose precondition now holds, can take over.
            if (hasTarget() == true)
            {
                sendSuccessEvent();
                return true;
            }

            return false;
        }
    }

    public class Discovery : Base
    {
        public override bool precondition()
        {
            return hasTarget();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            // The target is captured when the goal activates, so the evaluator keeps the object
            // that was current at that moment.
            app.AI.AITarget aiTarget = new AI.AITarget { TargetObj = Context.Target };
            var attack = new Attack();
            // The Attack subgoal is scored by a Back evaluator with a 180-degree range around the
            // captured target.
            attack.evaluation.addEvaluator(new app.AI.CommonEvaluator.Back(aiTarget, 180.0f));
            SubGoalUpdater.addBasicGoal(attack);
        }

        protected override bool processOwn()
        {
            if (hasTarget() == false)
            {
                sendFailEvent();
                // Losing the target fails this goal and returns control to the arbitrator, where
                // UnDiscovery can run again.
                return true;
            }

            return false;
        }
    }

    public class Attack : Base
    {
        public override bool precondition()
        {
            // Attackable combines height, facing and range checks, as computed in
            // Em5540Status.IsAttackable.
            return MyStatus.IsAttackable;
        }
        
        protected override void activateOwn()
        {
            base.activateOwn();
            var action = new app.AI.CommonGoal.Action();
            action.ActionCode = new ActionCode(1);
            // The goal ends through the action's success handler, not through processOwn.
            action.SuccessHandler += () =>
            {
                sendSuccessEvent();
            };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {

            // Returning false keeps the goal running until the action's success event ends it.
            return false;
        }
    }

    public class Dead : Base
    {
        public override bool precondition()
        {
            // IsDead is true either from the damage controller or from a forced death set by a
            // Dead order.
            return MyStatus.IsDead;
        }
        
        protected override void activateOwn()
        {
            base.activateOwn();

            var action = new app.AI.CommonGoal.Action();
            // Action 3 is queued as the only subgoal while this interrupt goal is active.
            action.ActionCode = new ActionCode(3);
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override bool processOwn()
        {

            return false;
        }
    }
}
