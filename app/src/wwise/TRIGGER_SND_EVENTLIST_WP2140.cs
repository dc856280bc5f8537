/*
 * Trigger IDs for four wp2140 sound events: bugInstruct in l, m and s, and a hand event.
 */
namespace app.wwise {
    /// <summary>
    /// Constant names are SND_ plus the uppercased event name.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_WP2140 : TRIGGER_BASE {
        //!Event:mot_wp2140_se_bugInstruct_l
        public const uint SND_MOT_WP2140_SE_BUGINSTRUCT_L = 46380378;
        //!Event:mot_wp2140_se_bugInstruct_m
        public const uint SND_MOT_WP2140_SE_BUGINSTRUCT_M = 2286505209;
        //!Event:mot_wp2140_se_bugInstruct_s
        public const uint SND_MOT_WP2140_SE_BUGINSTRUCT_S = 4081550241;
        //!Event:mot_wp2140_se_hand
        public const uint SND_MOT_WP2140_SE_HAND = 2881700452;
    }
}
