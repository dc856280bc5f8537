/*
 * Light subclass with range, cone and shadow settings on native accessors, and the base of
 * IESLightSpot and ProjectionSpotLight. It has every PointLight property plus Cone, Spread,
 * Falloff and UniformShadowEnbale, declared again here because SpotLight does not derive from
 * PointLight.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class SpotLight : Light
    {
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setShadowReady(bool value);

        #endregion

        #region Properties

        public extern LightPowerUnitType Unit { get; set; }

        public extern float Radius { get; set; }

        public extern float ReferenceEffectiveRange { get; set; }

        public extern float IlluminanceThreshold { get; set; }

        public extern float Cone { get; set; }

        public extern float Spread { get; set; }

        public extern float Falloff { get; set; }

        public extern bool ShadowEnable { get; set; }

        public extern bool ForceShadowCacheEnable { get; set; }

        public extern ShadowCastFlag ShadowCastFlag { get; set; }

        /// <summary>
        /// UniformShadowEnbale is the one shadow switch here that PointLight and IESLight do not
        /// have.
        /// </summary>
        public extern bool UniformShadowEnbale { get; set; }

        public extern float ShadowNearPlane { get; set; }

        public extern float ShadowVariance { get; set; }

        public extern float ShadowBias { get; set; }

        public extern float ShadowDepthBias { get; set; }

        public extern float ShadowSlopeBias { get; set; }

        #endregion
    }
}
