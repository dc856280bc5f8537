/*
 * Declares one named unsigned trigger ID constant on a TRIGGER_BASE subclass.
 */
namespace app.wwise {
    class TRIGGER_SND_EVENTLIST_EVENT_C123_PL0000_SE : TRIGGER_BASE
    {
        public const uint SND_MOT_EVENT_C123_E08_00_PL0000_SE_DOOR = 1740943455u;
    }
}
