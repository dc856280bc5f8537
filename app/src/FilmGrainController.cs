/*
 * Fades film grain between settings over time. requestControl either starts an animation from the
 * current ZoneData toward the requested values or, while one is running, stores the request to
 * start when the current one ends; only the latest stored request is kept. Each late update
 * advances the animation, which writes into ZoneData, and then pushes ZoneData onto the
 * LDRFilmGrain taken from the object's LDRPostProcess at awake. ZoneData starts as a snapshot of
 * that component, taken in doStart.
 */
using via;
using via.attribute;
using via.render;

namespace app
{
    public class FilmGrainController : DoomsBehavior
    {
        private FilmGrainController.ControlData RequestData = new FilmGrainController.ControlData();
        /// <summary>
        /// Start snapshot; only its NoisePower is read during interpolation.
        /// </summary>
        private FilmGrainController.ControlData AnimationStartData = new FilmGrainController.ControlData();
        /// <summary>
        /// Target of the running animation; its AnimationTime sets the duration.
        /// </summary>
        private FilmGrainController.ControlData AnimationEndData = new FilmGrainController.ControlData();
        private FilmGrainController.Data ZoneData = new FilmGrainController.Data();
        private FilmGrainController.Data TempData = new FilmGrainController.Data();
        private bool IsAnimation = false;
        /// <summary>
        /// Set while a request waits in RequestData; at most one waits, and a later request
        /// overwrites it.
        /// </summary>
        private bool IsRequested = false;
        private float AnimationTimer = 0.0f;
        private LDRFilmGrain FilmGrain;

        protected override void doAwake()
        {
            base.doAwake();
            this.gatherComponents();
        }

        protected override void doStart()
        {
            base.doStart();
            if (this.FilmGrain == null)
                return;
            this.ZoneData.copy(this.FilmGrain);
        }

        public override void lateUpdate()
        {
            base.lateUpdate();
            if (this.IsAnimation)
                this.updateAnimation();
            this.applyData();
        }

        protected override void doOnDestroy()
        {
            base.doOnDestroy();
            this.releaseComponents();
        }

        public void resetControl()
        {
        }

        /// <summary>
        /// A request made mid-animation does not interrupt; it starts from the current animation's
        /// final values.
        /// </summary>
        public void requestControl(FilmGrainController.ControlData data)
        {
            if (this.IsAnimation)
                this.saveRequestData(data);
            else
                this.startAnimation(data);
        }

        private void gatherComponents()
        {
            LDRPostProcess component = this.GameObject.getComponent<LDRPostProcess>();
            if (!(component != null))
                return;
            this.FilmGrain = component.FilmGrain;
        }

        private void releaseComponents()
        {
            this.FilmGrain = null;
        }

        private void saveRequestData(FilmGrainController.ControlData data)
        {
            this.RequestData.copy(data);
            this.IsRequested = true;
        }

        private void startAnimation(FilmGrainController.ControlData data)
        {
            // Starts from the values now in ZoneData, so a chained animation begins where the
            // previous one ended.
            this.AnimationStartData.copy(this.ZoneData);
            this.AnimationEndData.copy(data);
            this.AnimationTimer = 0.0f;
            this.IsAnimation = true;
        }

        private void updateAnimation()
        {
            this.AnimationTimer += Application.ElapsedSecond;
            // A zero or negative AnimationTime ends on the first update, before the division below
            // can run.
            if (this.AnimationEndData.AnimationTime <= (double) this.AnimationTimer)
            {
                this.ZoneData.Enabled = this.AnimationEndData.Enabled;
                this.ZoneData.NoisePower = this.AnimationEndData.NoisePower;
                if (this.IsRequested)
                {
                    this.IsRequested = false;
                    // The waiting request starts in the same frame the previous animation ends.
                    this.startAnimation(this.RequestData);
                }
                else
                    this.IsAnimation = false;
            }
            else
            {
                // Example: AnimationTime 2 with 0.5 s elapsed gives 0.25, a quarter of the way
                // from the start to the end NoisePower.
                float blendRate = this.AnimationTimer / this.AnimationEndData.AnimationTime;
                // Enabled switches to the target value from the first frame instead of fading.
                this.ZoneData.Enabled = this.AnimationEndData.Enabled;
                this.ZoneData.NoisePower = via.math.lerp(this.AnimationStartData.NoisePower, this.AnimationEndData.NoisePower, blendRate);
            }
        }

        private void applyData()
        {
            if (this.FilmGrain == null)
                return;
            // Runs every frame even with no animation, so ZoneData is reapplied to the component
            // on each late update.
            this.TempData.Enabled = this.ZoneData.Enabled;
            this.TempData.NoisePower = this.ZoneData.NoisePower;
            this.FilmGrain.Enabled = this.TempData.Enabled;
            this.FilmGrain.NoisePower = this.TempData.NoisePower;
        }

        public class Data
        {
            public bool Enabled = true;
            public float NoisePower = 0.1f;

            public void copy(LDRFilmGrain src)
            {
                this.Enabled = src.Enabled;
                this.NoisePower = src.NoisePower;
            }
        }

        public class ControlData
        {
            public bool Enabled = true;
            public float NoisePower = 0.1f;
            public float AnimationTime = 1f;

            /// <summary>
            /// Copies only Enabled and NoisePower; AnimationTime keeps its previous value.
            /// </summary>
            public void copy(FilmGrainController.Data src)
            {
                this.Enabled = src.Enabled;
                this.NoisePower = src.NoisePower;
            }

            public void copy(FilmGrainController.ControlData src)
            {
                this.Enabled = src.Enabled;
                this.NoisePower = src.NoisePower;
                this.AnimationTime = src.AnimationTime;
            }
        }
    }
}
