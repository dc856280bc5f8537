/*
 * Drives an AI toward an AITarget through the context's navigation helper and decides when it is
 * close enough. On activation it starts navigation toward the target, and passes endDistance as
 * the stopping distance when the helper's detect radius is at least about that large. Each update
 * refreshes a MoveInfo snapshot, taken from navigation data while navigation is valid and from
 * straight-line geometry otherwise. The goal then ends with success when navigation reports
 * Complete or checkMoveEnd passes, and otherwise hands the snapshot to moveProcess. Subclasses
 * supply the actual movement by overriding moveProcess and may replace the end test.
 */
using via;

namespace app.AI.CommonGoal
{
    public class MoveToTarget : Base
    {
        /// <summary>
        /// Per-update movement snapshot; valid is true only when the values came from the
        /// navigation helper, and both distances are kept squared.
        /// </summary>
        public class MoveInfo
        {
            public bool valid { get; set; }
            public float angle { get; set; }
            public vec3 direction { get; set; }
            public float currentDistanceSq { get; set; }
            public float finalDistanceSq { get; set; }

            public void copyFrom(MoveInfo from)
            {
                this.valid = from.valid;
                this.angle = from.angle;
                this.direction = from.direction;
                this.currentDistanceSq = from.currentDistanceSq;
                this.finalDistanceSq = from.finalDistanceSq;
            }

            public MoveInfo()
            {
            }
        }

        public class MoveMemory
        {
            public MoveInfo CurrentInfo = new MoveInfo();
            public MoveInfo LastValidInfo = new MoveInfo();

            public MoveMemory()
            {
            }
        }

        /// <summary>
        /// Cached in doSetup from the owner object and null before that; overrides of moveProcess
        /// use it to issue movement.
        /// </summary>
        protected CommandActionController CommandAction;

        private MoveInfo Info = new MoveInfo();
        private MoveMemory Mem = new MoveMemory();

        /// <summary>
        /// Stopping radius; checkMoveEnd squares it, so the default 1.5 gives a threshold of 2.25.
        /// </summary>
        private float EndDistance = 1.5f;
        private bool NavigationStopOnTerminate = true;

        /// <summary>
        /// Copied from startupWaitForNav on activation; while true, the next processOwn call only
        /// clears it and returns without reading navigation.
        /// </summary>
        private bool IsWaitingForNavi;

        /// <summary>
        /// Setting this replaces aiTarget with a new AITarget that holds only the object, which
        /// discards any earlier target, including a position target.
        /// </summary>
        public GameObject target
        {
            get
            {
                if (this.aiTarget != null)
                {
                    return this.aiTarget.TargetObj;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                this.aiTarget = new AITarget { TargetObj = value };
            }
        }

        public AITarget aiTarget { get; set; }

        public float endDistance
        {
            get { return this.EndDistance; }
            set { this.EndDistance = value; }
        }

        public bool navigationStopOnTerminate
        {
            get { return this.NavigationStopOnTerminate; }
            set { this.NavigationStopOnTerminate = value; }
        }

        /// <summary>
        /// When true, the first update after activation is skipped, unless navigation already
        /// tracks the same target.
        /// </summary>
        public bool startupWaitForNav { get; set; }




        /// <summary>
        /// With aiTarget dropped, precondition fails until a new target is assigned.
        /// </summary>
        public override void clear()
        {
            base.clear();
            this.aiTarget = null;
        }

        /// <summary>
        /// Both the navigation helper and the target are dereferenced without further checks in
        /// activateOwn and updateMoveInfo, so both must be present.
        /// </summary>
        public override bool precondition()
        {
            if (this.Context.navigation == null)
            {
                return false;
            }

            if (this.aiTarget == null)
            {
                return false;
            }

            return true;
        }

        protected override void doSetup()
        {
            base.doSetup();
            this.CommandAction = this.Context.GameObject.getComponent<CommandActionController>();
        }


        /// <summary>
        /// Seeds Info before navigation is restarted, so a goal reactivated on the target
        /// navigation already follows uses navigation data at once and needs no wait update.
        /// </summary>
        protected override void activateOwn()
        {
            base.activateOwn();

            this.IsWaitingForNavi = this.startupWaitForNav;


            //--開始時にナビのターゲット位置を見て問題なければ利用。
            if (this.Context.navigation.valid
            && this.Context.navigation.aiTarget != null
            && this.Context.navigation.aiTarget.isSameTarget(aiTarget))
            {
                this.updateMoveInfo(true);
                this.IsWaitingForNavi = false;
            }
            else
            {
                this.updateMoveInfo(false);
            }

            // The detect radius is compared against endDistance with a single-precision epsilon
            // margin; below it, start is called with the target alone.
            if (this.Context.navigation.agentDetectRad + 1.1920929e-07f > this.endDistance)
            {
                this.Context.navigation.start(
                    aiTarget,
                    this.endDistance);
            }
            else
            {
                this.Context.navigation.start(this.aiTarget);
            }
        }

        protected override bool processOwn()
        {
            //--Waiting
            if (this.IsWaitingForNavi)
            {
                // Skips one update so the navigation started in activateOwn runs before its values
                // are read.
                this.IsWaitingForNavi = false;
                return false;
            }

            // Refreshed first so both end tests and moveProcess see this update's values; invalid
            // navigation falls back to straight-line data.
            this.updateMoveInfo(this.Context.navigation.valid);

            //--NavigationResult?
            if (this.Context.navigation.result == AINavigationHelper.ResultType.Complete)
            {
                // Navigation completion and the distance test both end the goal with a success
                // event; neither path sends a fail event.
                this.sendSuccessEvent();
                return true;
            }

            //--終了チェック
            if (this.checkMoveEnd(this.Info))
            {
                this.sendSuccessEvent();
                return true;
            }

            //--移動処理
            this.moveProcess(this.Info);

            return false;
        }

        protected override void terminateOwn()
        {
            base.terminateOwn();

            //--終了時にナビが動いていたら終了要求
            if (this.navigationStopOnTerminate)
            {
                // Runs only when navigationStopOnTerminate is set; with it cleared, the helper
                // keeps running after this goal ends.
                this.Context.navigation.stop();
            }
        }

        /// <summary>
        /// Hook called once per unfinished update with the fresh snapshot; it is empty here, so the
        /// base goal moves nothing by itself.
        /// </summary>
        protected virtual void moveProcess(MoveInfo info)
        {
        }

        /// <summary>
        /// Compares squared values: with endDistance 1.5 the limit is 2.25, so a remaining distance
        /// of 1.4 (1.96) ends the move, while exactly 1.5 does not.
        /// </summary>
        protected virtual bool checkMoveEnd(MoveInfo info)
        {
            return info.finalDistanceSq < MathEx.sq(this.EndDistance);
        }


        /// <summary>
        /// With byNavi true, the direction and distances come from navigation, and the final
        /// distance prefers the path length when a valid, existing path is known.
        /// </summary>
        private void updateMoveInfo(bool byNavi)
        {
            if (byNavi)
            {
                this.Info.valid = true;
                this.Info.direction = this.Context.navigation.directionVector;
                this.Info.angle = MathEx.xzAngleDeg(this.Info.direction);
                this.Info.currentDistanceSq = MathEx.distanceSq(this.Context.GameObject.Transform.Position, this.Context.navigation.currentDestination);
                if (this.Context.navigation.currentPathInfo.valid && this.Context.navigation.currentPathInfo.exist)
                {
                    // Squaring the path length keeps finalDistanceSq comparable with the
                    // straight-line fallback; for example, a 3.0 path gives 9.0.
                    this.Info.finalDistanceSq = MathEx.sq(this.Context.navigation.currentPathInfo.distance);
                }
                else
                {
                    this.Info.finalDistanceSq = MathEx.distanceSq(this.Context.GameObject.Transform.Position, this.Context.navigation.finalDestination);
                }
            }
            else
            {
                // Without navigation, both distances equal the straight-line distance to the
                // target, and direction is the raw, unnormalized offset.
                this.Info.valid = false;
                this.Info.direction = this.aiTarget.getPosition() - this.Context.GameObject.Transform.Position;
                this.Info.angle = MathEx.xzAngleDeg(this.Info.direction);
                this.Info.currentDistanceSq = MathEx.distanceSq(this.Context.GameObject.Transform.Position, this.aiTarget.getPosition());
                this.Info.finalDistanceSq = MathEx.distanceSq(this.Context.GameObject.Transform.Position, this.aiTarget.getPosition());
            }
        }
    }
}
