/*
 * Holds two current trigger IDs plus an obsolete copy of SND_MOT_E3_SM0119_TRIPOD_DROP with the
 * same value, 406683789, as in TRIGGER_SND_EVENTLIST_E3_SM0119.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_E3_SM_LAMP : TRIGGER_BASE
    {
        
        public const uint SND_MOT_E3_SM_LAMP = 1312748115U;
        
        public const uint SND_MOT_E3_SM_LAMP_HIT = 2485423501U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_E3_SM0119_TRIPOD_DROP = 406683789U;
    }
}
