/*
 * Native-backed decal RenderEntity. Its opacity flags, priority and whole-blend mode go through
 * get/set method pairs, while colour, UV, alpha-mask, threshold and OBB settings are extern
 * properties. The flag enums use single-bit values, so their combined members are sums of those
 * bits.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render
{
    [NativeType]
    public class VolumeDecal : RenderEntity
    {
        /// <summary>
        /// Each member from BaseColor to NormalRoughness is its own bit, from 1 up to 64. All is
        /// 127, the sum of those seven bits (1 + 2 + 4 + 8 + 16 + 32 + 64).
        /// </summary>
        [NativeType]
        public enum ValidFlag : int
        {
            None = 0,
            BaseColor = 1,
            Normal = 2,
            Roughness = 4,
            Emissive = 8,
            AlphaMask = 16,
            AlphaSecondMask = 32,
            NormalRoughness = 64,
            All = 127,
        }

        /// <summary>
        /// Reuses the ValidFlag bit values for BaseColor (1), Normal (2) and Emissive (8) and names
        /// their sums, for example BaseColorAndEmissive = 1 + 8 = 9. There is no 4 bit, so All is 1
        /// + 2 + 8 = 11.
        /// </summary>
        [NativeType]
        public enum OpacityFlag : int
        {
            None = 0,
            BaseColor = 1,
            Normal = 2,
            Emissive = 8,
            BaseColorAndNormal = 3,
            BaseColorAndEmissive = 9,
            NormalAndEmissive = 10,
            All = 11,
        }

        [NativeType]
        public enum WholeBlendMode : int
        {
            None = 0,
            BaseColor = 1,
            Normal = 2,
        }

        /// <summary>
        /// The names run from Highest at 0 to Lowest at 7, and Max = 8 sits one past Lowest. The
        /// enum's default value 0 is Highest, not Default (4).
        /// </summary>
        [NativeType]
        public enum Priority : int
        {
            Highest = 0,
            Higher = 1,
            High = 2,
            Middle = 3,
            Default = 4,
            Low = 5,
            Lower = 6,
            Lowest = 7,
            Max = 8,
        }
        #region Methods

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern OpacityFlag getOpacityFlag();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern Priority getPriority();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern WholeBlendMode getWholeBlendMode();

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setOpacityFlag(OpacityFlag flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setPriority(Priority p);

        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setWholeBlendMode(WholeBlendMode mode);

        #endregion

        #region Properties

        public extern Color BaseColorMod { get; set; }

        public extern float NormalMod { get; set; }

        public extern Color EmissiveMod { get; set; }

        public extern float EmissiveIntensity { get; set; }

        public extern bool UseSecondAlpha { get; set; }

        public extern float Opacity { get; set; }

        public extern Float2 UVOffset { get; set; }

        public extern Float2 UVScale { get; set; }

        public extern Float2 NormalUVOffset { get; set; }

        public extern Float2 NormalUVScale { get; set; }

        public extern Float2 AlphaMaskRange { get; set; }

        public extern Float2 AlphaMaskRangeG { get; set; }

        public extern float NormalAngleThreshold { get; set; }

        public extern float FalloffThreshold { get; set; }

        public extern bool PreferObbFlag { get; set; }

        public extern OBB Obb { get; set; }

        public extern bool DebugDraw { get; set; }

        #endregion
    }
}
