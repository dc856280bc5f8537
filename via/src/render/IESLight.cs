/*
 * Light subclass backed entirely by native accessors. It derives from Light directly rather than
 * from SpotLight, so it declares its own Cone, Spread, Falloff and shadow settings instead of
 * inheriting SpotLight's. It has no Unit property, and its Lumen is read-only.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class IESLight : Light
    {
        #region Methods

        /// <summary>
        /// Takes a uint resource index; this class has no matching getter for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setResourceIndex(uint index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setShadowReady(bool value);

        #endregion

        #region Properties
        
        public extern float Lumen { get; }

        public extern float Radius { get; set; }

        public extern vec3 Direction { get; set; }

        public extern bool UseFalloff { get; set; }

        public extern bool UseResourceCone { get; set; }

        public extern float Cone { get; set; }
        
        public extern float Spread { get; set; }

        public extern float Falloff { get; set; }

        public extern float ReferenceEffectiveRange { get; set; }

        public extern float IlluminanceThreshold { get; set; }

        /// <summary>
        /// The shadow block from ShadowEnable to ShadowSlopeBias matches PointLight's field for
        /// field, and SpotLight's except for UniformShadowEnbale.
        /// </summary>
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
