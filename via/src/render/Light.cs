/*
 * Abstract base that DirectionalLight, IESLight, PointLight and SpotLight derive from. It cannot
 * be instantiated, holds the settings they share plus setShadowIndex, and leaves setShadowReady
 * for each subclass to declare.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public abstract class Light : Component
    {
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setShadowIndex(uint shadowIndex);

        #endregion

        #region Properties

        public extern bool Enabled { get; set; }

        public extern float Intensity { get; set; }

        public extern vec3 Color { get; set; }

        public extern float BounceIntensity { get; set; }

        public extern float MinRoughness { get; set; }

        public extern LightImportantLevel ImportantLevel { get; set; }

        #endregion
    }
}
