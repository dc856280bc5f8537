/*
 * Maps world positions to ladder step numbers and back along the ladder's local Y axis, with
 * StepInterval between steps. BasePosition anchors step 0 from the bottom, or step StepNum from
 * the top when IsTopBase is set. Step numbers are clamped between 0 and topStepNo. Other members
 * expose editor settings and pass motion FSM bools through to MotionManager.
 */
using via;
using via.attribute;
using via.physics;

namespace app
{
    [MenuCategory("Behavior/Props/Ladder/")]
    public class Ladder : DoomsBehavior, IColliders
    {
        private const float StepInterval = 0.3f;

        private MotionManager MotionManager;

        [Description("基準位置")]
        [DataMember]
        private vec3 BasePosition = vec3.Zero;

        [Slider(6, 100)]
        [Description("段数")]
        [DataMember]
        private uint StepNum = 10;

        [Description("上端を基準位置にするか")]
        [DataMember]
        private bool IsTopBase;

        [Description("速度比率")]
        [DataMember]
        [Slider(0, 1)]
        private float SpeedRate = 1.0f;

        [Description("傾いているか")]
        [DataMember]
        private bool IsSlanting;

        [Description("登り切りを禁止するか")]
        [DataMember]
        private bool IsUpEndProhibited;

        public float speedRate
        {
            get
            {
                return SpeedRate;
            }
        }

        private uint topStepNo
        {
            get
            {
                // With the slider minimum of 6, this is at least 0; the default 10 steps gives
                // topStepNo 4.
                return StepNum - 6;
            }
        }

        public bool isSlanting
        {
            get
            {
                return IsSlanting;
            }
        }

        public bool isUpEndProhibited
        {
            get
            {
                return IsUpEndProhibited;
            }
        }

        protected override void doAwake()
        {
            base.doAwake();

            gatherComponents();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();

            releaseComponents();
        }

        #region Event

        protected override void doEditUpdate()
        {
            base.doEditUpdate();
        }

        public void onContact(via.physics.CollisionInfo collisionInfo)
        {
        }

        public void onOverlapping(via.physics.CollisionInfo collisionInfo)
        {
        }

        public void onSeparate(via.physics.CollisionInfo collisionInfo)
        {
        }

        #endregion

        // ステップのYを取得
        public uint getStepNo(vec3 position)
        {
            vec3 localPos = MathEx.multiply(MathEx.inverse(GameObject.Transform.WorldMatrix), position);

            // Rounds to the nearest step: with bottom base, a local offset of 0.6 gives floor(2 +
            // 0.5) - 1 = 1. With top base and 10 steps, an offset of -2.4 gives floor(-8 + 0.5) -
            // 1 + 10 = 1.
            float stepNo = math.floorf((localPos - BasePosition).y / StepInterval + 0.5f) - 1 + (IsTopBase ? StepNum : 0);

            // Clamping happens on the float before the cast, so positions below the base return 0
            // instead of wrapping.
            return (uint)(math.clamp(stepNo, 0, topStepNo));
        }

        public vec3 getStepPosition(uint stepNo)
        {
            stepNo = math.clamp(stepNo, 0, topStepNo);
            // Inverse of getStepNo: step 1 sits at 0.3 × 2 = 0.6 above the base, or with top base
            // and 10 steps at 0.3 × (2 - 10) = -2.4.
            vec3 localPos = vec3.AxisY * StepInterval * (stepNo + 1.0f - (IsTopBase ? StepNum : 0.0f));

            return MathEx.multiply(GameObject.Transform.WorldMatrix, BasePosition + localPos);
        }

        public bool isTopStep(uint stepNo)
        {
            // Also true for step numbers above topStepNo, which callers may pass before clamping.
            return topStepNo <= stepNo;
        }

        public bool isBottomStep(uint stepNo)
        {
            return stepNo == 0;
        }

        public void setBoolToMotionFsmVariable(uint hash, bool value)
        {
            if (MotionManager != null)
            {
                MotionManager.setBoolToMotionFsmVariable(hash, value);
            }
        }

        private void gatherComponents()
        {
            MotionManager = GameObject.getComponent<MotionManager>();
        }

        private void releaseComponents()
        {
            MotionManager = null;
        }
    }
}
