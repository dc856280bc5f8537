/*
 * Two uint trigger ID constants, one for the bolt cut and one for the bolt drop.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9379 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM9379_SE_DOOR_BOLT_CUT = 1358283663;
        public const uint SND_MOT_SM9379_SE_DOOR_BOLT_DROP = 1081617210;
    }
}
