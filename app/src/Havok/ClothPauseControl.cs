/*
 * Temporarily switches off physics on every Cloth in this object and its children, then switches
 * it back on after a fixed number of late updates. pause clears PhysicsActive, arms a countdown
 * and enables this behavior so the countdown can run. With IsAutoPause, doUpdate records the
 * position and doLateUpdate pauses when the object moved farther than AutoPauseMoveDistance within
 * that frame. Without it, the behavior stays disabled except while a pause is counting down.
 */
using app;
using via;
using via.attribute;
using via.havok;

namespace app.Havok
{
    [MenuCategory("Behavior/Havok/")]
    public class ClothPauseControl : DoomsUpdater
    {
        /// <summary>
        /// Number of late updates the cloth stays inactive after pause.
        /// </summary>
        private static readonly int ClothResetFrame = 6;

        [Description("移動距離によって、自動でClothを無効にするか")]
        public bool IsAutoPause;

        [Description("自動でClothを無効にする移動距離")]
        public float AutoPauseMoveDistance;

        /// <summary>
        /// Squared once in doAwake and only when IsAutoPause is set; a distance of 5 becomes 25.
        /// Later edits to AutoPauseMoveDistance are not reflected.
        /// </summary>
        private float AutoPauseMoveDistanceSq;

        private Cloth[] ClothComponents;

        private int ClothResetCounter;

        private vec3 OldPosition;

        public void pause()
        {
            foreach (var cloth in ClothComponents)
            {
                cloth.PhysicsActive = false;
            }
            ClothResetCounter = ClothResetFrame;
            // Re-enables the behavior so doLateUpdate runs and counts down even when IsAutoPause
            // is false.
            Enabled = true;
        }

        protected override void doAwake()
        {
            base.doAwake();

            gatherComponents();
            if (IsAutoPause)
            {
                AutoPauseMoveDistanceSq = AutoPauseMoveDistance * AutoPauseMoveDistance;
            }
            else
            {
                Enabled = false;
            }
        }

        protected override void doUpdate()
        {
            base.doUpdate();

            OldPosition = GameObject.Transform.Position;
        }

        protected override void doLateUpdate()
        {
            base.doLateUpdate();

            // ClothResetCounter == 0 prevents re-pausing mid-countdown. The squared comparison
            // avoids a square root; with a threshold of 3, a frame move of length 4 gives 16 > 9
            // and pauses.
            if (IsAutoPause && ClothResetCounter == 0 && MathEx.lengthSq(GameObject.Transform.Position - OldPosition) > AutoPauseMoveDistanceSq)
            {
                pause();
            }

            // When pause is called from the check above, this same late update already takes 6 to
            // 5, so physics returns on the sixth late update counting this one.
            if (ClothResetCounter > 0)
            {
                ClothResetCounter--;
                if (ClothResetCounter == 0)
                {
                    foreach (var cloth in ClothComponents)
                    {
                        cloth.PhysicsActive = true;
                    }

                    if (!IsAutoPause)
                    {
                        Enabled = false;
                    }
                }
            }
        }

        private void gatherComponents()
        {
            // Collected once in doAwake; Cloth components added later are not included.
            ClothComponents = Util.getComponentsInGameObjectOrChildren<Cloth>(GameObject);
        }
    }
}
