/*
 * Holds one effect start ID with no stop entry, plus an Obsolete TEST_TRIG matching WP2100's
 * value.
 */
namespace app.wwise {
    internal class TRIGGER_VFX_ENVM_CHAPTER3_05 : TRIGGER_BASE {
        //!Event:EFF_START_05ECA62F703245CEB64ABC1516949CA2
        public const uint EFF_START_05ECA62F703245CEB64ABC1516949CA2 = 415232556;
        //!Event:test_trig
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
