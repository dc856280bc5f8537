/*
 * Physics constants. Four invalid markers all equal 0xffffffff, the largest uint. There is also a
 * layer limit of 32, an epsilon, and a collision margin with its square.
 */
namespace via.physics
{
    public static class constants {
        public const uint InvalidBroadPhaseId = 0xffffffff;
        public const uint InvalidId = 0xffffffff;
        public const uint InvalidIndex = 0xffffffff;
        public const uint InvalidSystemGroup = 0xffffffff;
        public const uint MaxLayer = 32;
        public const float Epsilon = 1.0e-5f;
        public const float CollisionMargin = 3.0e-2f;
        /// <summary>
        /// Computed at compile time as about 9.0e-4 (0.03 * 0.03), so it stays in step when
        /// CollisionMargin changes.
        /// </summary>
        public const float CollisionMarginSq = CollisionMargin * CollisionMargin;
    }
}
