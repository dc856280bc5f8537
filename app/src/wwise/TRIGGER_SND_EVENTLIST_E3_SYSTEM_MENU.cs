/*
 * Holds twelve uint trigger IDs as internal constants, with no obsolete entries and nothing
 * marking which belong together.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_E3_SYSTEM_MENU : TRIGGER_BASE
    {
        
        public const uint SND_AUTO_SYS_E3_FADE_IN = 191875191U;
        
        public const uint SND_AUTO_SYS_E3_FADE_OUT = 1632949172U;
        
        /// <summary>
        /// This ID is not derived from SND_AUTO_SYS_E3_FADE_OUT (200206510 against 1632949172), so
        /// choosing the variant means choosing this constant.
        /// </summary>
        public const uint SND_AUTO_SYS_E3_FADE_OUT_0MSEC = 200206510U;
        
        /// <summary>
        /// Lacks the SND_ prefix the others carry; callers refer to it by this exact name.
        /// </summary>
        public const uint SYS_E3_PAUSEGAME = 3995945325U;
        
        public const uint SYS_E3_PLAYGAME = 3310717551U;
        
        public const uint SND_DF_SYS_E3_STOP_ALL = 1182155968U;
        
        public const uint E3_DYNAMICS_RANGE_CONTROL_SMALL = 2801685376U;
        
        public const uint E3_DYNAMICS_RANGE_CONTROL_LARGE = 2969486060U;
        
        public const uint SND_AUTO_SYS_E3_MIX_AMB_SILENT = 2628244014U;
        
        public const uint SND_AUTO_SYS_E3_MIX_AMB_SILENT_NORMAL = 2511952476U;
        
        public const uint SND_AUTO_SYS_E3_MIX_LVD_SILENT_MUTE = 3277288782U;
        
        public const uint SND_AUTO_SYS_E3_MIX_LVD_SILENT_NORMAL = 308115118U;
    }
}
