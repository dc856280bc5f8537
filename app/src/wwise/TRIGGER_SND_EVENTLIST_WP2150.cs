/*
 * Maps sound event names, given in each comment, to uint trigger IDs for the wp2150 weapon list;
 * no event name here contains wp2150.
 */
namespace app.wwise {
    /// <summary>
    /// Twelve of its fourteen constants also sit in TRIGGER_SND_EVENTLIST_WP2090 with equal values,
    /// and SND_DF_WP_SE_BREAK and SND_DF_WP_SE_GUARD are the extras. SND_DF_WP_SE_EQUIP
    /// (4257104605) and SND_MOT_WP_SE_EQUIP (169170609) are separate events with separate IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_WP2150 : TRIGGER_BASE {
        //!Event:df_wp_mtr_pull
        public const uint SND_DF_WP_MTR_PULL = 120400355;
        //!Event:df_wp_mtr_wall_hit
        public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586;
        //!Event:df_wp_se_break
        public const uint SND_DF_WP_SE_BREAK = 3437598946;
        //!Event:df_wp_se_drop
        public const uint SND_DF_WP_SE_DROP = 2582611743;
        //!Event:df_wp_se_equip
        public const uint SND_DF_WP_SE_EQUIP = 4257104605;
        //!Event:df_wp_se_guard
        public const uint SND_DF_WP_SE_GUARD = 1453860723;
        //!Event:mot_wp_se_equip
        public const uint SND_MOT_WP_SE_EQUIP = 169170609;
        //!Event:df_wp_se_hit
        public const uint SND_DF_WP_SE_HIT = 1138728782;
        //!Event:df_wp_se_pickup
        public const uint SND_DF_WP_SE_PICKUP = 326967473;
        //!Event:mot_wp_se_whoosh
        public const uint SND_MOT_WP_SE_WHOOSH = 740978737;
        //!Event:df_wp_mtr_ground_hit
        public const uint SND_DF_WP_MTR_GROUND_HIT = 527174563;
        //!Event:mot_wp_se_hit_hand
        public const uint SND_MOT_WP_SE_HIT_HAND = 2999197216;
        //!Event:mot_wp_se_shoulder
        public const uint SND_MOT_WP_SE_SHOULDER = 3343655700;
        //!Event:mot_wp_se_small_swing_add
        public const uint SND_MOT_WP_SE_SMALL_SWING_ADD = 3903125618;
    }
}
