/*
 * Lists trigger IDs as public const uint members of a TRIGGER_BASE subclass. The last three carry
 * the Obsolete attribute with a message scheduling them for deletion, so uses still compile but
 * warn. TEST_TRIG holds the same value, 2701046043u, as TEST_TRIG in the MTF and MTW lists.
 */
using System;

namespace app.wwise {
    class TRIGGER_SND_EVENTLIST_EM3000_DMG : TRIGGER_BASE {
        public const uint SND_DF_EM_DMG = 3123814198u;
        public const uint SND_DF_EM_DMG_ATTRIBUTION = 3518071202u;
        public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION = 4147760645u;
        public const uint SND_MOT_EM3000_DMG_SAW_S = 535525475u;
        public const uint SND_MOT_EM3000_DMG_SLASH_M = 2832445916u;
        public const uint SND_MOT_EM3000_DMG_SLASH_S = 1093346513u;
        public const uint EFF_START_0014D1265F88413EA80189E0ECC67EF5 = 129919640u;
        public const uint EFF_STOP_0014D1265F88413EA80189E0ECC67EF5 = 1879139748u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_EM_DMG_THROWING = 1296168985u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_STOP_EM_DMG_THROWING = 2537588470u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
