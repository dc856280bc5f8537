/*
 * Tracks a target collision radius for a character and a 0-to-1 progress rate toward it. setup
 * reads the CharacterController radius as both the normal and the target value and marks progress
 * complete. setTargetRadius or resetRadius restarts progress, and update advances it by elapsed
 * time each frame.
 */
using via.physics;
using via;

namespace app
{
    public class TerrainHitController
    {
        private float ControlSec = 0.1f;
        private float NormalRadius;
        private float TargetRadius;
        private float ControlRate = 0;

        private CharacterController CharacterController;

        public float targetRadius
        {
            get { return TargetRadius; }
        }

        public void setTargetRadius(float radius, float sec)
        {
            // Asking for the radius already targeted does nothing, so repeated calls don't restart
            // the transition.
            if (TargetRadius != radius)
            {
                TargetRadius = radius;
                ControlSec = sec;
                ControlRate = 0;
            }
        }

        public void resetRadius(float sec)
        {
            setTargetRadius(NormalRadius, sec);
        }

        public void setup(GameObject owner)
        {
            CharacterController = owner.getComponent<CharacterController>();
            if (CharacterController != null)
            {
                NormalRadius = CharacterController.Radius;
                TargetRadius = CharacterController.Radius;
            }
            ControlRate = 1.0f;
        }

        public void update()
        {
            // 半径制御
            if (ControlSec > 0)
            {
                // Example: ControlSec 0.1 with 1/60-second frames adds about 0.167 per frame and
                // reaches 1 after six frames.
                ControlRate += (Application.ElapsedSecond / ControlSec);
            }
            else
            {
                ControlRate = 1.0f;
            }
            ControlRate = MathEx.clamp01(ControlRate);
        }
    }
}
