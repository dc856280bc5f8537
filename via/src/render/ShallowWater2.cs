/*
 * Native-backed RenderEntity with particle settings (count, mass, viscosity, rest density,
 * smoothing length, pressure stiffness) and a debug switch, and no methods.
 */
using via.attribute;

namespace via.render
{
    [NativeType]
    public class ShallowWater2 : RenderEntity
    {
        #region Properties

        public extern uint ParticleCount { get; set; }

        public extern float ParticleMass { get; set; }

        public extern float Viscosity { get; set; }

        public extern float RestDensity { get; set; }

        public extern float SmoothLength { get; set; }

        public extern float PressureStiffness { get; set; }

        public extern bool DebugDisplayArea { get; set; }

        #endregion
    }
}
