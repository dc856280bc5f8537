/*
 * Holds one uint trigger ID constant, read through this class name.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9346 : TRIGGER_BASE
    {
        public const uint SND_MOT_SM9346_SE_BROKEN_HOUSE_01 = 4004673946;
    }
}
