/*
 * Native int enum of render output modes grouped into blocks starting at 0, 16, 32, 64, 128, 256
 * and 512.
 */
using via.attribute;

namespace via {
    [NativeType]
    public enum RenderType : int {
        Default,
        Diffuse,
        Specular,
        LightHeatmap,
        ShadowLightHeatmap,
        DirectLight = 16,
        DiffuseLight,
        Reflection,
        Probe,
        Path = 32,
        Albedo = 64,
        Metallic,
        Roughness,
        SSAO,
        Translucency,
        Normal,
        ZDepth,
        TextureMipMap = 128,
        /// <summary>
        /// Values here run on from 128, so AlphaTest is 133.
        /// </summary>
        SceneMipMap,
        Lod,
        StreamingTexture,
        Occluder,
        AlphaTest,
        Wireframe = 256,
        FilledWireframe,
        TelemetryHeatmap,
        TransparentOverdraw = 512
    }
}
