/*
 * Light subclass with range and shadow settings on native accessors. Its properties are
 * SpotLight's minus Cone, Spread, Falloff and UniformShadowEnbale; the two classes declare them
 * separately because neither derives from the other.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class PointLight : Light
    {
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setShadowReady(bool value);

        #endregion

        #region Properties

        /// <summary>
        /// Unit uses LightPowerUnitType; IESLight has no such property.
        /// </summary>
        public extern LightPowerUnitType Unit { get; set; }

        public extern float Radius { get; set; }

        public extern float ReferenceEffectiveRange { get; set; }

        public extern float IlluminanceThreshold { get; set; }

        public extern bool ShadowEnable { get; set; }

        public extern bool ForceShadowCacheEnable { get; set; }

        public extern ShadowCastFlag ShadowCastFlag { get; set; }

        public extern float ShadowNearPlane { get; set; }

        public extern float ShadowVariance { get; set; }

        public extern float ShadowBias { get; set; }

        public extern float ShadowDepthBias { get; set; }

        public extern float ShadowSlopeBias { get; set; }

        #endregion
    }
}
