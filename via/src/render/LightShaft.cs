/*
 * Native-backed RenderEntity with no methods, only extern properties. They form a texture block
 * placed through LightGameObject and the TextureLocal values, sampling and attenuation settings, a
 * grid block (GridResolution, JacobiIterationCount, dissipation and MacCormack switches), three
 * sources that each take a sequence range, a pattern range and a play-speed range, and debug-draw
 * switches.
 */
using via.attribute;

namespace via.render
{
    [NativeType]
    public class LightShaft : RenderEntity
    {
        #region Properties

        public extern GameObjectRef LightGameObject { get; set; }

        public extern string TextureResourcePath { get; set; }

        public extern vec3 TextureLocalPosition { get; set; }

        public extern vec2 TextureLocalScale { get; set; }

        public extern vec2 TextureTilingNum { get; set; }

        public extern uint NumSamples { get; set; }

        public extern bool Jittering { get; set; }

        public extern bool ZAttnEnable { get; set; }

        public extern float ZAttnStart { get; set; }

        public extern float ZAttnEnd { get; set; }

        public extern bool ReprojectionEnable { get; set; }

        public extern float FogDensity { get; set; }

        public extern float RayleighCoef { get; set; }

        public extern float MieCoef { get; set; }

        public extern bool AngularAttnEnable { get; set; }

        public extern bool DistanceAttnEnable { get; set; }

        public extern float FilterTransparency { get; set; }

        public extern bool ShadowEnable { get; set; }

        /// <summary>
        /// GridResolution is unsigned per axis (Uint2), while VisualResolutionScale and
        /// JacobiIterationCount below are signed ints.
        /// </summary>
        public extern Uint2 GridResolution { get; set; }

        public extern int VisualResolutionScale { get; set; }

        public extern int JacobiIterationCount { get; set; }

        public extern float SwirlCoefficient { get; set; }

        public extern float BoundaryDissipation { get; set; }

        public extern float Dissipation { get; set; }

        public extern float TurbulenceScale { get; set; }

        /// <summary>
        /// Turbulence, SourceDensity and Projection each use the same triple: RangeI for the
        /// sequence and pattern numbers, which are whole numbers, and a float Range for the play
        /// speed.
        /// </summary>
        public extern RangeI TurbulenceSequenceNo { get; set; }

        public extern RangeI TurbulencePatternNo { get; set; }

        public extern Range TurbulencePlaySpeed { get; set; }

        public extern float SourceDensityRestoreSpeed { get; set; }

        public extern RangeI SourceDensitySequenceNo { get; set; }

        public extern RangeI SourceDensityPatternNo { get; set; }

        public extern Range SourceDensityPlaySpeed { get; set; }

        public extern float PressureFieldScale { get; set; }

        /// <summary>
        /// Colour and alpha each get a separate min/max pair of floats rather than one Range value.
        /// </summary>
        public extern float DensityColorMin { get; set; }

        public extern float DensityColorMax { get; set; }

        public extern float DensityAlphaMin { get; set; }

        public extern float DensityAlphaMax { get; set; }

        public extern float MovingVelocityScale { get; set; }

        public extern float FlowStrength { get; set; }

        public extern float ProjectionAdjustment { get; set; }

        public extern float ProjectionTimeScale { get; set; }

        public extern RangeI ProjectionSequenceNo { get; set; }

        public extern RangeI ProjectionPatternNo { get; set; }

        public extern Range ProjectionPlaySpeed { get; set; }

        public extern bool MacCormackToVelocity { get; set; }

        public extern bool MacCormackToElement { get; set; }

        /// <summary>
        /// The five DebugDraw flags are separate bools, so any combination of them can be set.
        /// </summary>
        public extern bool DebugDrawDensityFlag { get; set; }

        public extern bool DebugDrawVelocityFlag { get; set; }

        public extern bool DebugDrawObstacleFlag { get; set; }

        public extern bool DebugDrawRotationFlag { get; set; }

        public extern bool DebugDrawShaftRange { get; set; }

        #endregion
    }
}
