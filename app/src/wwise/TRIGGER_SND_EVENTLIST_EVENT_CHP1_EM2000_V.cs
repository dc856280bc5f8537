/*
 * Declares this group's trigger IDs as uint constants on a TRIGGER_BASE subclass: 22 numbered 1ST_
 * entries, 8 numbered 2ND_ entries and two that follow neither pattern. As with any const, callers
 * get the literal compiled in, so a changed value needs them rebuilt.
 */
namespace app.wwise {
    class TRIGGER_SND_EVENTLIST_EVENT_CHP1_EM2000_V : TRIGGER_BASE
    {
        /// <summary>
        /// Numbering runs 01 to 22 without gaps, but values do not rise with it: 1ST_05 is
        /// 4121220758 and 1ST_06 is 257161952. Nothing can index or step through these numerically.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_01 = 816370789u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_02 = 2818934253u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_03 = 1521310175u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_04 = 1173482175u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_05 = 4121220758u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_06 = 257161952u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_07 = 1299012205u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_08 = 3382284592u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_09 = 2599432796u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_10 = 4009892946u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_11 = 3568802970u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_12 = 828150691u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_13 = 2033473948u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_14 = 3700455473u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_15 = 2561725636u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_16 = 3404318070u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_17 = 3725084488u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_18 = 615053080u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_19 = 1587989073u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_20 = 3671219810u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_21 = 3483220367u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_1ST_22 = 1948750865u;
        /// <summary>
        /// 2ND_02 is 29963589, far smaller than its neighbours, so an ID's size says nothing about
        /// which set it belongs to.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_2ND_01 = 4158058792u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_2ND_02 = 29963589u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_2ND_03 = 3524003925u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_2ND_04 = 312935622u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_2ND_05 = 2432115495u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_2ND_06 = 3165104830u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_2ND_07 = 173036305u;
        public const uint SND_MOT_EVENT_CHP1_EM2000_V_2ND_08 = 1736839085u;
        /// <summary>
        /// These two lack the SND_MOT_EVENT_CHP1_EM2000_V_ prefix yet are declared in this class,
        /// so a search by that prefix misses them.
        /// </summary>
        public const uint SND_MOT_EM2000_BATTLE1_EM_STANDUP_EM = 2582215007u;
        public const uint SND_MOT_C01_EM2050_01 = 55294441u;
    }
}
