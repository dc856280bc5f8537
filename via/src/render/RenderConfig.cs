/*
 * Holds a native-backed set of display and graphics options, several of them typed by the nested
 * enums. setRenderConfigData is an instance method that takes another RenderConfig as its
 * argument.
 */
using System.Runtime.CompilerServices;
using via.attribute;

namespace via.render {
    [NativeType]
    public class RenderConfig {
        [MethodImpl(MethodImplOptions.InternalCall)]
        public extern void setRenderConfigData(RenderConfig renderConfig);

        public extern int FullScreenDisplayMode { get; set; }
        public extern bool FullScreenMode { get; set; }
        public extern bool VSync { get; set; }
        public extern RenderConfig.FramerateType FramerateSetting { get; set; }
        public extern RenderConfig.AntiAliasingType AnitiAliasingSetting { get; set; }
        public extern bool MotionBlurEnable { get; set; }
        public extern bool DepthOfFiledEnable { get; set; }
        /// <summary>
        /// ShadowQuality and AOSetting share the Quality scale, while SSRSetting and SSSSSetting
        /// below use OptionSetting.
        /// </summary>
        public extern RenderConfig.Quality ShadowQuality { get; set; }
        public extern bool DynamicShadowEnable { get; set; }
        public extern bool ShadowCacheEnable { get; set; }
        /// <summary>
        /// TextureQuality is a plain unsigned number rather than one of the nested enums, so no
        /// named levels bound it in this code.
        /// </summary>
        public extern uint TextureQuality { get; set; }
        public extern SamplerQuality SamplerQuality { get; set; }
        public extern RenderConfig.Quality AOSetting { get; set; }
        public extern RenderConfig.OptionSetting SSRSetting { get; set; }
        public extern RenderConfig.OptionSetting SSSSSetting { get; set; }
        public extern float EffectVolume { get; set; }

        [NativeType]
        public enum AntiAliasingType : int
        {
            FXAA = 0,
            FXAA3 = 1,
            FXAA3HQ = 2,
        }

        [NativeType]
        public enum FramerateType : int
        {
            FIXING30 = 0,
            FIXING60 = 1,
            VARIABLE = 2,
        }

        [NativeType]
        public enum OptionSetting : int
        {
            OFF = 0,
            ON = 1,
            CUSTOM = 2,
        }

        /// <summary>
        /// Values rise in order from LOWEST 0 to HIGHEST 4, but NONE follows them at 5, so a
        /// numeric greater-than test ranks NONE above HIGHEST.
        /// </summary>
        [NativeType]
        public enum Quality : int
        {
            LOWEST = 0,
            LOW = 1,
            STANDARD = 2,
            HIGH = 3,
            HIGHEST = 4,
            NONE = 5,
        }
    }
}
