/*
 * Update-order constants for effect components; the object manager shares the base manager's
 * value, and three entries share 120.
 */
namespace app
{
    public class EffectUpdateOrder
    {
        public const int EffectManager = 0;
        public const int ObjectEffectManager = EffectManager;
        public const int EnvironmentEffectManager = 120;

        public const int EPVStandard = -60;

        public const int EffectParentChecker = 120;

        public const int EPVStandardCameraFollower = 120;
    }
}
