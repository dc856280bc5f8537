/*
 * Holds thirty-six uint trigger IDs as internal constants, none obsolete, in TIEWRAP, FS, CLOTH,
 * NECK and MVT groups. The values follow no pattern, so each ID must be taken from its own
 * constant.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EVENT_E3_EM9200_SE : TRIGGER_BASE
    {
        
        public const uint SND_MOT_EVENT_E3_EM9200_TIEWRAP_01 = 936895967U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_TIEWRAP_02 = 2559516884U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_01 = 3489568396U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_02 = 889212440U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_03 = 369284025U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_04 = 2746710500U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_05 = 413452720U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_06 = 554206162U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_07 = 64719392U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_08 = 729566048U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_09 = 2979662398U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_10 = 3257176392U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_11 = 2103684773U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_12 = 1302819622U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_13 = 1536328661U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_14 = 3841716087U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_15 = 3666561380U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_16 = 1895320425U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_17 = 2871922452U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_18 = 56338891U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_19 = 2410869226U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_20 = 2075270733U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_CLOTH_01 = 1112404643U;
        
        /// <summary>
        /// 4241801539 is past int.MaxValue, and an unchecked int cast turns it into -53165757, so
        /// keep these IDs as uint end to end.
        /// </summary>
        public const uint SND_MOT_EVENT_E3_EM9200_CLOTH_02 = 4241801539U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_CLOTH_03 = 4048775918U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_CLOTH_04 = 3756203323U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_CLOTH_05 = 596156474U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_CLOTH_06 = 3890435252U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_CLOTH_07 = 3452425306U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_NECK_01 = 32810736U;
        
        /// <summary>
        /// FS_21 and FS_22 are declared after the CLOTH and NECK entries, away from FS_01 to FS_20;
        /// their place in the file has no effect, but a search for the FS set must cover both
        /// blocks.
        /// </summary>
        public const uint SND_MOT_EVENT_E3_EM9200_FS_21 = 2035993718U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_FS_22 = 3330822206U;
        
        /// <summary>
        /// The numeric parts of these MVT names, such as 010 and 030, are text only; nothing
        /// derives a value from them.
        /// </summary>
        public const uint SND_MOT_EVENT_E3_EM9200_010_01_MVT = 4230812335U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_030_01_MVT = 911073687U;
        
        public const uint SND_MOT_EVENT_E3_EM9200_030_02_MVT = 3056159703U;
        
        /// <summary>
        /// Shares the TIEWRAP word with TIEWRAP_01 and _02 at the top but has its own unrelated
        /// value, 102458582.
        /// </summary>
        public const uint SND_MOT_EVENT_E3_EM9200_030_01_TIEWRAP = 102458582U;
    }
}
