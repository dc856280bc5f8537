/*
 * Holds a single constant trigger ID that is read by name; the class has no logic.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0119 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM0119_EJECT_TAPE = 2576152889;
    }
}
