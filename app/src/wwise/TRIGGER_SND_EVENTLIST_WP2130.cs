/*
 * Maps sound event names, given in each comment, to uint trigger IDs for the wp2130 weapon list.
 * It covers drop, equip, guard, guard start and guard end, hit, break, cutting, wall hit, and
 * physics collide, slide and silence events.
 */
namespace app.wwise {
    /// <summary>
    /// No event name here contains wp2130. Each ID equals the one under the same name elsewhere,
    /// for example SND_DF_WP_SE_BREAK is 3437598946 in WP_SE_GENERAL and WP2150. The exceptions are
    /// the phy_ constants, which appear only in this class.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_WP2130 : TRIGGER_BASE {
        //!Event:df_wp_se_break
        public const uint SND_DF_WP_SE_BREAK = 3437598946;
        //!Event:df_wp_se_drop
        public const uint SND_DF_WP_SE_DROP = 2582611743;
        //!Event:df_wp_se_equip
        public const uint SND_DF_WP_SE_EQUIP = 4257104605;
        //!Event:df_wp_se_guard
        public const uint SND_DF_WP_SE_GUARD = 1453860723;
        //!Event:df_wp_se_guard_end
        public const uint SND_DF_WP_SE_GUARD_END = 2476223129;
        //!Event:df_wp_se_guard_start
        public const uint SND_DF_WP_SE_GUARD_START = 574149591;
        //!Event:df_wp_se_hit
        public const uint SND_DF_WP_SE_HIT = 1138728782;
        //!Event:df_wp_se_pickup
        public const uint SND_DF_WP_SE_PICKUP = 326967473;
        //!Event:mot_wp_se_whoosh
        public const uint SND_MOT_WP_SE_WHOOSH = 740978737;
        //!Event:df_wp_se_cutting
        public const uint SND_DF_WP_SE_CUTTING = 1824153269;
        //!Event:phy_wp_se_collide_l
        public const uint SND_PHY_WP_SE_COLLIDE_L = 3753998649;
        //!Event:phy_wp_se_collide_s
        public const uint SND_PHY_WP_SE_COLLIDE_S = 417252183;
        //!Event:phy_wp_se_silence
        public const uint SND_PHY_WP_SE_SILENCE = 1567657586;
        //!Event:phy_wp_se_slide_s
        public const uint SND_PHY_WP_SE_SLIDE_S = 430624075;
        //!Event:df_wp_mtr_wall_hit
        public const uint SND_DF_WP_MTR_WALL_HIT = 3927833586;
    }
}
