/*
 * Adds direction and shadow settings to the shared Light base, all on native extern accessors.
 * Unlike PointLight and SpotLight it has no Radius, Unit or ShadowNearPlane, and has
 * ShadowDistance, ShadowViewScale and the SDSM switches instead.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class DirectionalLight : Light
    {
        #region Methods

        /// <summary>
        /// Like each other Light subclass here, it declares its own setShadowReady; Light itself
        /// supplies only setShadowIndex.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setShadowReady(bool value);

        #endregion

        #region Properties

        public extern vec3 Direction { get; set; }

        public extern bool ShadowEnable { get; set; }

        public extern float ShadowDistance { get; set; }

        public extern float ShadowVariance { get; set; }

        public extern float ShadowBias { get; set; }

        public extern float ShadowDepthBias { get; set; }

        public extern float ShadowSlopeBias { get; set; }

        public extern float ShadowMinimumAreaSize { get; set; }

        public extern vec2 ShadowViewScale { get; set; }

        public extern bool SDSMEnable { get; set; }

        public extern bool DebugDrawSDSMPartition { get; set; }

        public extern Float4 CullingScaler { get; set; }

        #endregion
    }
}
