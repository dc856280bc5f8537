/*
 * Moves straight toward an AI target without path navigation. Each step it aims the move action
 * and move direction along the unit vector to the target. The vertical component becomes MoveUp or
 * MoveDown analog input, and the body turns to the target when IsLookTarget is set. It succeeds
 * when the optional EndHandler returns true or the target is within the end distance.
 */
using System;

namespace app.Em5400.Goal
{
    public class NoNavigationMoveToTarget : Base
    {
        private AI.AITarget Target;
        private ActionCode MoveActionCode;
        private float EndDistance = 1.0f;

        /// <summary>
        /// Optional end condition checked before the distance test. Returning true reports success
        /// at once.
        /// </summary>
        public Func<bool> EndHandler;
        public NoNavigationMoveToTarget(AI.AITarget target, float endDist, ActionCode code)
        {
            Target = target;
            EndDistance = endDist;
            MoveActionCode = code;
        }

        /// <summary>
        /// Target is only null-checked here; processOwn dereferences it every step.
        /// </summary>
        public override bool precondition()
        {
            return Target != null;
        }
        protected override void activateOwn()
        {
            base.activateOwn();
            this.SubGoalUpdater.basicGoalSelectMode = AI.GoalArbitrator.Mode.FirstScore;
            AI.CommonGoal.Action basic = new AI.CommonGoal.Action();
            basic.ActionCode = MoveActionCode;
            this.SubGoalUpdater.addBasicGoal(basic);
        }
        protected override bool processOwn()
        {
            via.vec3 vec = MathEx.normalize(Target.getPosition() - Context.GameObject.Transform.Position);

            MyAction.myCommandActionController.requestCommandActionStickTargetDir(MoveActionCode, 1f, vec);
            MyAction.myCommandRequester.addRequestWithStickTargetDir(Command.CommonID.MoveDirection, 1f, vec);

            // The analog amount is the vertical part of the unit vector. A target 3 up and 4
            // across gives MoveUp 0.6. A level target sends neither button.
            if (vec.y > 0)
            {
                MyAction.myCommandRequester.addRequestWithAnalogButton(Command.Em5400CommandID.MoveUp, vec.y);
            }
            else if(vec.y < 0)
            {
                MyAction.myCommandRequester.addRequestWithAnalogButton(Command.Em5400CommandID.MoveDown, via.math.abs(vec.y));
            }

            if (MyStatus.IsLookTarget)
            {
                // The body faces getBasePosition, while movement aims at getPosition.
                MyAction.myCommandRequester.addRequestWithStickTargetPos(Command.CommonID.BodyDirection, 1f, Target.getBasePosition());
            }

            float dist = MathEx.distanceSq(Target.getPosition(), Context.GameObject.Transform.Position);
            if (EndHandler != null)
            {
                if (EndHandler())
                {
                    sendSuccessEvent();
                    return true;
                }
            }
            // Compares squared distances, inclusive. With endDist 1, the goal succeeds at 1 unit
            // or closer.
            if (dist <= MathEx.sq(EndDistance))
            {
                sendSuccessEvent();
                return true;
            }
            return false;
        }
    }
}
