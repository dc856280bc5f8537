/*
 * Native-backed decal RenderEntity with only properties: blend modes and rates for height
 * channels, an opacity and colour modifier, UV offset/scale pairs for each map, subdivision
 * counts, a falloff distance and culling switches.
 */
using via.attribute;

namespace via.render
{
    [NativeType]
    public class RichDecal : RenderEntity
    {
        /// <summary>
        /// The default value 0 is Ignore. Only the G and B channels take a mode; R is set through
        /// the HeightMapRangeR range instead.
        /// </summary>
        [NativeType]
        public enum HeightBlendMode : int
        {
            Ignore = 0,
            Add = 1,
            Mul = 2,
        }

        #region Properties

        public extern HeightBlendMode HeightBlendModeG { get; set; }

        public extern HeightBlendMode HeightBlendModeB { get; set; }

        public extern Float2 HeightMapRangeR { get; set; }

        public extern float HeightRateG { get; set; }

        public extern float HeightRateB { get; set; }

        public extern float Opacity { get; set; }

        public extern Color BaseColorMod { get; set; }

        /// <summary>
        /// The R alpha range is split into separate start and end floats, unlike HeightMapRangeR,
        /// which packs its range into one Float2.
        /// </summary>
        public extern float AlphaMapRangeRStart { get; set; }

        public extern float AlphaMapRangeREnd { get; set; }

        public extern float NormalRate { get; set; }

        public extern Float2 UVOffset { get; set; }

        public extern Float2 UVScale { get; set; }

        public extern Float2 HeightMapUVOffset { get; set; }

        public extern Float2 HeightMapUVScale { get; set; }

        public extern Float2 NormalMap2UVOffset { get; set; }

        public extern Float2 NormalMap2UVScale { get; set; }

        public extern Float2 AlphaMapRUVOffset { get; set; }

        public extern Float2 AlphaMapRUVScale { get; set; }

        public extern uint VsSubdiv { get; set; }

        public extern uint TsSubdiv { get; set; }

        public extern bool FrustumCullEnabled { get; set; }

        public extern float FalloffDistance { get; set; }

        public extern bool ZWarmEnabled { get; set; }

        #endregion
    }
}
