/*
 * Lists only TEST_TRIG, which is not marked Obsolete here, unlike in the DMG and MTF lists.
 */
namespace app.wwise {
    class TRIGGER_SND_EVENTLIST_EM3000_MTW : TRIGGER_BASE {
        public const uint TEST_TRIG = 2701046043u;
    }
}
