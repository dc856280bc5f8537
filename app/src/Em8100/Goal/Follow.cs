/*
 * Movement goals for this enemy. Follow needs any target, records it, and runs a MoveToTarget
 * sub-goal whose success becomes its own. It fails if the context target changes meanwhile.
 * MoveToTarget moves by requesting an action with the move angle plus a flattened body direction.
 * FollowR and FollowL each run one fixed action in Step mode and require the player as target.
 */
using app.AI;
using app.AI.CommonGoal;
using via;
using via.attribute;
using app.Command;

namespace app.Em8100.Goal
{
    using Action = app.AI.CommonGoal.Action;
    public class Follow : Base
    {
        /// <summary>
        /// Distance at which the move ends. It defaults to 4, while FollowBase passes the battle
        /// directive's DistanceMid.
        /// </summary>
        public float _EndDistance;

        public Follow(float _EndDistance = 4.0f)
        {
            this._EndDistance = _EndDistance;
        }

        public override bool precondition()
        {
            return hasTarget(false);
        }

        protected override void doSetup()
        {
            base.doSetup();
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            MyAction.clearCombo();

            // Stored so that processOwn can detect a target switch through isChangeTarget.
            Target = Context.Target;

            var MoveToTarget = new MoveToTarget
            {
                target = Target,
                startupWaitForNav = true,
                endDistance = _EndDistance,
            };
            // Success of the move sub-goal becomes success of this goal.
            MoveToTarget.SuccessHandler += () => sendSuccessEvent();
            SubGoalUpdater.addBasicGoal(MoveToTarget);
        }

        protected override bool processOwn()
        {
            // A target switch sends a fail event and returns true. Otherwise false is returned on
            // each call while the sub-goal moves.
            if (isChangeTarget())
            {
                sendFailEvent();
                return true;
            }

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    public class MoveToTarget : app.AI.CommonGoal.MoveToTarget
    {
        protected CommandRequester CommandRequester;
        protected Em8100ActionController MyActionController;

        protected override void doSetup()
        {
            base.doSetup();

            CommandRequester = Context.GameObject.getComponent<CommandRequester>();
            MyActionController = Context.GameObject.getComponent<Em8100ActionController>();
        }
        /// <summary>
        /// Zeroes the vertical part of the move direction so the body direction stays horizontal.
        /// It then requests ActionCode(2, 0) with the move angle and sends that direction as the
        /// stick target.
        /// </summary>
        protected override void moveProcess(MoveInfo info)
        {
            vec3 dir = info.direction;
            dir.y = 0.0f;
            MathEx.normalize(dir);

            CommandAction.requestCommandAction(new ActionCode(2, 0), 1.0f, info.angle);
            CommandRequester.addRequestWithStickTargetDir(CommonID.BodyDirection, 1.0f, dir);
        }
    }

    public class FollowR : Base
    {
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            MyAction.clearCombo();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            // FollowR uses ActionCode(3, 0) and FollowL uses ActionCode(3, 1); FollowBase chooses
            // between them by battle status.
            _ActionCode = new ActionCode(3, 0);
            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }

    public class FollowL : Base
    {
        private ActionCode _ActionCode;

        public override bool precondition()
        {
            return hasTarget(true);
        }

        protected override void activateOwn()
        {
            base.activateOwn();
            MyAction.clearCombo();

            SubGoalUpdater.basicGoalSelectMode = GoalArbitrator.Mode.Step;

            _ActionCode = new ActionCode(3, 1);
            Action action = new Action { ActionCode = _ActionCode };
            SubGoalUpdater.addBasicGoal(action);
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();
        }
    }
}
