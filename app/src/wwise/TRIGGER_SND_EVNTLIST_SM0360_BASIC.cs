/*
 * Maps door sound event names, given in each comment, to uint trigger IDs for sm0360, as two
 * blocks of eleven. Position a comes first, then position b in the same order. Each block runs
 * locked; creak fast, slow and stop; open knob; open slow; the four auto close variants; and open
 * lock last. The order is only textual, because each value is written out, not counted from its
 * neighbour.
 */
namespace app.wwise {
    /// <summary>
    /// All 22 names and values equal those in TRIGGER_SND_EVNTLIST_SM0343_BASIC and
    /// TRIGGER_SND_EVNTLIST_SM1721_BASIC. Within this class, the paired sides differ widely. For
    /// example, SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A is 1196981469 against 3441709023 for position
    /// b, and SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A is 746160406 against 49093945, so the two sides
    /// cannot be derived from one another.
    /// </summary>
    internal class TRIGGER_SND_EVNTLIST_SM0360_BASIC : TRIGGER_BASE {
        //!< イベント:df_sm_door_locked_position_a
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894;
        //!< イベント:df_sm_door_creak_fast_position_a
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541;
        //!< イベント:df_sm_door_creak_slow_position_a
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156;
        //!< イベント:df_sm_door_creak_stop_position_a
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665;
        //!< イベント:df_sm_door_open_knob_position_a
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469;
        //!< イベント:df_sm_door_open_slow_position_a
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172;
        //!< イベント:df_sm_door_auto_close_creak_short_position_a
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411;
        //!< イベント:df_sm_door_auto_close_creak_long_position_a
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690;
        //!< イベント:df_sm_door_auto_close_position_a
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406;
        //!< イベント:df_sm_door_auto_close_soft_position_a
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343;
        //!< イベント:df_sm_door_open_lock_position_a
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329;
        //!< イベント:df_sm_door_locked_position_b
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081;
        //!< イベント:df_sm_door_creak_fast_position_b
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129;
        //!< イベント:df_sm_door_creak_slow_position_b
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481;
        //!< イベント:df_sm_door_creak_stop_position_b
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773;
        //!< イベント:df_sm_door_open_knob_position_b
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023;
        //!< イベント:df_sm_door_open_slow_position_b
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731;
        //!< イベント:df_sm_door_auto_close_creak_short_position_b
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958;
        //!< イベント:df_sm_door_auto_close_creak_long_position_b
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926;
        //!< イベント:df_sm_door_auto_close_position_b
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945;
        //!< イベント:df_sm_door_auto_close_soft_position_b
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781;
        //!< イベント:df_sm_door_open_lock_position_b
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546;
    }
}
