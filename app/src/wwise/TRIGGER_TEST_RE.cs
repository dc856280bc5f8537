/*
 * Holds eleven uint trigger IDs as internal constants, none obsolete.
 */
namespace app.wwise
{
    internal class TRIGGER_TEST_RE : TRIGGER_BASE
    {
        
        public const uint SND_DF_VOICE_S0110_030_01 = 1484911150U;
        
        public const uint SND_DF_TEST_SOFT_CALL_LP = 319518098U;
        
        public const uint SND_DF_STOP_TEST_SOFT_CALL_LP = 1566444061U;
        
        /// <summary>
        /// 4205314395 is above int.MaxValue and becomes -89652901 under an unchecked int cast.
        /// </summary>
        public const uint SND_DF_TEST_SOFT_CALL_LP_END = 4205314395U;
        
        public const uint SND_DF_TEST_SWITCH_WALK = 3187941014U;
        
        public const uint SND_DF_TEST_RTPC_BREATH_RUN = 3798535087U;
        
        public const uint SND_DF_TEST_MOT_SEQ_WHOOSH = 1430095177U;
        
        /// <summary>
        /// Shares the S0110_030_01 part with SND_DF_VOICE_S0110_030_01 yet has its own value,
        /// 737909810 against 1484911150.
        /// </summary>
        public const uint SND_MSG_VOICE_S0110_030_01 = 737909810U;
        
        public const uint SND_MSG_VOICE_S0110_030_02 = 2495339764U;
        
        public const uint SND_MOT_TEST_RTPC_1_FOR_RE = 1631505439U;
        
        public const uint SND_MOT_TEST_RTPC_2_FOR_RE = 3672574580U;
    }
}
