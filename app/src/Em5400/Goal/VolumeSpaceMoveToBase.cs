/*
 * Moves toward an AI target using volume-space navigation. Activation starts the navigator. Each
 * step refreshes NaviInfo, either from the navigator when valid or from a straight line to the
 * target otherwise. It then checks for completion and issues move-action, move-direction and
 * up/down requests. Termination stops the navigator. Subclasses only fill aiTarget: an object with
 * an optional offset or joint offset, or a fixed position.
 */
using System;

namespace app.Em5400.Goal
{
    public abstract class VolumeSpaceMoveToBase : Base
    {
        /// <summary>
        /// Snapshot rewritten every step. EndHandler and moveProcess receive the same instance each
        /// time.
        /// </summary>
        public class NaviInfo
        {
            public via.vec3 CurrentTargetPos;
            public via.vec3 FinalTargetPos;
            public via.vec3 DirVec;
            public via.vec3 NaviVec;
        }

        /// <summary>
        /// Radius for the default end check, compared squared.
        /// </summary>
        private float EndDistance = 1;
        private NaviInfo Info = new NaviInfo();
        private ActionCode MoveActionCode;
        public ActionCode moveActionCode { get { return MoveActionCode; } set { MoveActionCode = value; } }
        public AI.AITarget aiTarget { get; set; }
        /// <summary>
        /// When set, this replaces checkMoveEnd rather than adding to it.
        /// </summary>
        public Func<NaviInfo, bool> EndHandler;

        public float endDistance { get { return EndDistance; } set { EndDistance = value; } }

        public override bool precondition()
        {
            return aiTarget != null;
        }
        protected override void activateOwn()
        {
            base.activateOwn();
            // precondition guarantees aiTarget is set before navigation starts.
            Context.volumeSpaceNavigation.start(aiTarget, 0.1f);
        }
        protected override bool processOwn()
        {
            updateNaviInfo(Context.volumeSpaceNavigation.valid);
            // A Complete navigator result ends the goal with success, returning before any
            // movement request.
            if (Context.volumeSpaceNavigation.result == AI.AINavigationHelper.ResultType.Complete)
            {
                sendSuccessEvent();
                return true;
            }
            if (EndHandler != null)
            {
                if (EndHandler(Info))
                {
                    // A custom or distance end sends success but still falls through to
                    // moveProcess and returns false, so one more movement request goes out on this
                    // step.
                    sendSuccessEvent();
                }
            }
            else if (checkMoveEnd(Info))
            {
                sendSuccessEvent();
            }
            moveProcess(Info);
            return false;
        }
        protected override void terminateOwn()
        {
            base.terminateOwn();
            Context.volumeSpaceNavigation.stop();
        }
        protected virtual void moveProcess(NaviInfo info)
        {
            if(info == null)
                return;

            ActionCode code = MoveActionCode;
            via.vec3 DirVec = info.DirVec;

            MyAction.myCommandActionController.requestCommandAction(code);
            // Horizontal steering aims at the current waypoint, while vertical input comes from
            // DirVec.y as analog MoveUp or MoveDown.
            MyAction.myCommandRequester.addRequestWithStickTargetPos(Command.CommonID.MoveDirection, 1.0f, info.CurrentTargetPos);

            if (DirVec.y > 0)
            {
                MyAction.myCommandRequester.addRequestWithAnalogButton(Command.Em5400CommandID.MoveUp, DirVec.y);
            }
            else if (DirVec.y < 0)
            {
                MyAction.myCommandRequester.addRequestWithAnalogButton(Command.Em5400CommandID.MoveDown, via.math.abs(DirVec.y));
            }
        }
        protected virtual bool checkMoveEnd(NaviInfo info)
        {
            float dist = MathEx.distanceSq(Context.GameObject.Transform.Position, info.FinalTargetPos);
            // Strict squared comparison. With endDistance 0.3, the squared distance must be under
            // 0.09.
            return dist < MathEx.sq(endDistance);
        }
        private void updateNaviInfo(bool bNavi)
        {
            if (bNavi)
            {
                Info.CurrentTargetPos = Context.volumeSpaceNavigation.currentDestination;
                Info.DirVec = Context.volumeSpaceNavigation.directionVector;
                Info.FinalTargetPos = Context.volumeSpaceNavigation.finalDestination;
                Info.NaviVec = Context.volumeSpaceNavigation.navigationVector;
            }
            else
            {
                // Fallback when the navigator is not valid: the path is a straight line, with
                // current and final targets both equal to the target position.
                Info.CurrentTargetPos = aiTarget.getPosition();
                Info.DirVec = MathEx.normalize(Info.CurrentTargetPos - Context.GameObject.Transform.Position);
                Info.FinalTargetPos = Info.CurrentTargetPos;
                Info.NaviVec = Info.DirVec;
            }
        }
    }

    public class VolumeSpaceMoveToTarget : VolumeSpaceMoveToBase
    {
        public VolumeSpaceMoveToTarget(AI.AITarget target)
        {
            aiTarget = target;
        }
        public VolumeSpaceMoveToTarget(AI.AITarget target, via.vec3 offset) : this(target)
        {
            // The offset is written onto the caller's AITarget instance itself.
            aiTarget.OffsetPos = offset;
        }
        public VolumeSpaceMoveToTarget(via.GameObject target)
        {
            aiTarget = new AI.AITarget();
            aiTarget.TargetObj = target;
        }
        public VolumeSpaceMoveToTarget(via.GameObject target, uint jointHash) : this(target)
        {
            var joint = target.Transform.getJointByHash(jointHash);
            if (joint)
            {
                // The offset is the joint position minus the target root, captured once at
                // construction. If the joint is missing, no offset is set.
                aiTarget.OffsetPos = joint.Position - target.Transform.Position;
            }
        }
    }

    public class VolumeSpaceMoveToPosition : VolumeSpaceMoveToBase
    {
        public VolumeSpaceMoveToPosition(via.vec3 pos)
        {
            aiTarget = new AI.AITarget();
            // The destination is a fixed world position, not an object.
            aiTarget.TargetPos = pos;
        }
    }
}
