/*
 * Maps generic weapon sound event names, given in each comment, to uint trigger IDs: break, cock,
 * collision, cutting, drop, equip, guard, hit, idle end, pickup, reload, shot, whoosh and ready.
 * The weapon-specific lists repeat many of these under the same names and values; for example,
 * SND_DF_WP_SE_DROP is 2582611743 in WP2090, WP2130 and WP2150 as well.
 */
namespace app.wwise {
    /// <summary>
    /// Three whoosh-like IDs differ and cannot stand in for one another: WP_WHOOSH (2433724537,
    /// event wp_whoosh), SND_MOT_WP_SE_WHOOSH (740978737), and the Obsolete SND_MOT_SE_WHOOSH in
    /// WP2100. SND_DF_SE_IDLE_END lacks the wp_ part in its event name.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_WP_SE_GENERAL : TRIGGER_BASE {
        //!< イベント:df_wp_se_break
        public const uint SND_DF_WP_SE_BREAK = 3437598946;
        //!< イベント:df_wp_se_cock
        public const uint SND_DF_WP_SE_COCK = 187720283;
        //!< イベント:df_wp_se_collision
        public const uint SND_DF_WP_SE_COLLISION = 1174756273;
        //!< イベント:df_wp_se_collision_end
        public const uint SND_DF_WP_SE_COLLISION_END = 2492938416;
        //!< イベント:df_wp_se_cutting
        public const uint SND_DF_WP_SE_CUTTING = 1824153269;
        //!< イベント:df_wp_se_cutting_end
        public const uint SND_DF_WP_SE_CUTTING_END = 1200121026;
        //!< イベント:df_wp_se_drop
        public const uint SND_DF_WP_SE_DROP = 2582611743;
        //!< イベント:df_wp_se_equip
        public const uint SND_DF_WP_SE_EQUIP = 4257104605;
        //!< イベント:df_wp_se_guard
        public const uint SND_DF_WP_SE_GUARD = 1453860723;
        //!< イベント:df_wp_se_guard_end
        public const uint SND_DF_WP_SE_GUARD_END = 2476223129;
        //!< イベント:df_wp_se_guard_start
        public const uint SND_DF_WP_SE_GUARD_START = 574149591;
        //!< イベント:df_wp_se_hit
        public const uint SND_DF_WP_SE_HIT = 1138728782;
        //!< イベント:df_se_idle_end
        public const uint SND_DF_SE_IDLE_END = 3374457501;
        //!< イベント:df_wp_se_pickup
        public const uint SND_DF_WP_SE_PICKUP = 326967473;
        //!< イベント:df_wp_se_reload
        public const uint SND_DF_WP_SE_RELOAD = 3551833905;
        //!< イベント:df_wp_se_shot
        public const uint SND_DF_WP_SE_SHOT = 3908091806;
        //!< イベント:wp_whoosh
        public const uint WP_WHOOSH = 2433724537;
        //!< イベント:mot_wp_se_whoosh
        public const uint SND_MOT_WP_SE_WHOOSH = 740978737;
        //!< イベント:mot_wp_se_ready
        public const uint SND_MOT_WP_SE_READY = 2846848348;
        //!< イベント:mot_wp_se_collision
        public const uint SND_MOT_WP_SE_COLLISION = 3318809702;
    }
}
