/*
 * Holds two independent constant trigger IDs for tape handling, each read by name.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0120 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM0120_PICKUP_TAPE = 1703500200;
        public const uint SND_MOT_SM0120_VIDEO_TAPE_EJECT_FROM_CAMCORDER = 261026043;
    }
}
