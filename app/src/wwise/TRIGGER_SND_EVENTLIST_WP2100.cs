/*
 * Maps each sound event named in the comment above a constant to its uint trigger ID for the
 * wp2100 weapon, covering idle, engine, cutting, scissors, boost, body, floor and swing events.
 * SND_MOT_WP_SE_WHOOSH, SND_DF_WP_SE_CUTTING and SND_DF_WP_SE_CUTTING_END equal their namesakes in
 * TRIGGER_SND_EVENTLIST_WP_SE_GENERAL. SND_MOT_WP_SE_PICKUP (3516353218) belongs to a mot_ event
 * and differs from the df_wp_se_pickup ID (326967473) in the other weapon lists. TEST_TRIG shares
 * its value with TRIGGER_VFX_ENVM_CHAPTER3_05.
 */
namespace app.wwise {
    /// <summary>
    /// Seven members carry Obsolete, so any use draws a warning. For several of them, a live
    /// constant with a different event name and a different ID sits alongside.
    /// SND_MOT_WP2100_SE_BOOST (355495170) and _SND_MOT_WP2100_SE_BOOST (1518961625) differ only by
    /// the leading underscore. The other pairs are SND_MOT_WP2100_SE_PRE_CUTTING against
    /// SND_MOT_WP2100_SE_PRE_CUTTING_A, and the mot_ idle loop and idle end against the df_ ones.
    /// Because each pair holds different IDs, picking by a near-identical name yields a different
    /// event.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_WP2100 : TRIGGER_BASE {
        //!< イベント:df_wp2100_se_idle_lp
        public const uint SND_DF_WP2100_SE_IDLE_LP = 3669561483;
        //!< イベント:df_wp2100_se_idle_end
        public const uint SND_DF_WP2100_SE_IDLE_END = 2155733252;
        //!< イベント:mot_wp2100_se_engine_cutting
        public const uint SND_MOT_WP2100_SE_ENGINE_CUTTING = 1130595041;
        //!< イベント:df_wp2100_se_sign
        public const uint SND_DF_WP2100_SE_SIGN = 1902011779;
        //!< イベント:mot_wp2100_se_hit_cutting
        public const uint SND_MOT_WP2100_SE_HIT_CUTTING = 3276223490;
        //!< イベント:df_wp_se_cutting
        public const uint SND_DF_WP_SE_CUTTING = 1824153269;
        //!< イベント:df_wp_se_cutting_end
        public const uint SND_DF_WP_SE_CUTTING_END = 1200121026;
        //!< イベント:mot_wp2100_se_scissors_open_all
        public const uint SND_MOT_WP2100_SE_SCISSORS_OPEN_ALL = 1879580380;
        //!< イベント:mot_wp2100_se_scissors_open_fast
        public const uint SND_MOT_WP2100_SE_SCISSORS_OPEN_FAST = 3149503579;
        //!< イベント:mot_wp2100_se_scissors_cut
        public const uint SND_MOT_WP2100_SE_SCISSORS_CUT = 2934168254;
        //!< イベント:_mot_wp2100_se_boost
        public const uint _SND_MOT_WP2100_SE_BOOST = 1518961625;
        //!< イベント:mot_wp2100_se_boost_short
        public const uint SND_MOT_WP2100_SE_BOOST_SHORT = 1359836196;
        //!< イベント:mot_wp_se_whoosh
        public const uint SND_MOT_WP_SE_WHOOSH = 740978737;
        //!< イベント:mot_wp2100_se_whoosh_rotation
        public const uint SND_MOT_WP2100_SE_WHOOSH_ROTATION = 2539399671;
        //!< イベント:mot_wp2100_mtr_floor_hit
        public const uint SND_MOT_WP2100_MTR_FLOOR_HIT = 483841527;
        //!< イベント:mot_wp2100_mtr_floor_stab
        public const uint SND_MOT_WP2100_MTR_FLOOR_STAB = 2499386365;
        //!< イベント:mot_wp2100_se_body_damage
        public const uint SND_MOT_WP2100_SE_BODY_DAMAGE = 1194239296;
        //!< イベント:mot_wp2100_se_body_landing
        public const uint SND_MOT_WP2100_SE_BODY_LANDING = 543666345;
        //!< イベント:mot_wp2100_se_body_run
        public const uint SND_MOT_WP2100_SE_BODY_RUN = 67061660;
        //!< イベント:mot_wp2100_se_body_set
        public const uint SND_MOT_WP2100_SE_BODY_SET = 3053294735;
        //!< イベント:mot_wp2100_se_body_set_fast
        public const uint SND_MOT_WP2100_SE_BODY_SET_FAST = 1666530960;
        //!< イベント:mot_wp2100_se_body_swing
        public const uint SND_MOT_WP2100_SE_BODY_SWING = 3871336222;
        //!< イベント:mot_wp2100_se_engine_long
        public const uint SND_MOT_WP2100_SE_ENGINE_LONG = 137497826;
        //!< イベント:mot_wp2100_se_engine_mid
        public const uint SND_MOT_WP2100_SE_ENGINE_MID = 1231784917;
        //!< イベント:mot_wp2100_se_engine_short
        public const uint SND_MOT_WP2100_SE_ENGINE_SHORT = 1471090058;
        //!< イベント:mot_wp_se_pickup
        public const uint SND_MOT_WP_SE_PICKUP = 3516353218;
        //!< イベント:mot_wp2100_se_pre_cutting_a
        public const uint SND_MOT_WP2100_SE_PRE_CUTTING_A = 3530723796;
        //!< イベント:mot_wp2100_se_scissors_close_fast
        public const uint SND_MOT_WP2100_SE_SCISSORS_CLOSE_FAST = 1518295338;
        //!< イベント:mot_wp2100_se_pre_cutting
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_WP2100_SE_PRE_CUTTING = 2571150452;
        //!< イベント:mot_wp2100_se_scissors_open_slow
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_WP2100_SE_SCISSORS_OPEN_SLOW = 2539275502;
        //!< イベント:mot_wp2100_se_boost
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_WP2100_SE_BOOST = 355495170;
        //!< イベント:mot_se_whoosh
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SE_WHOOSH = 1149769264;
        //!< イベント:mot_wp2100_se_idle_lp
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_WP2100_SE_IDLE_LP = 4093461963;
        //!< イベント:mot_wp2100_se_idle_end
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_WP2100_SE_IDLE_END = 1281144029;
        //!< イベント:test_trig
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
