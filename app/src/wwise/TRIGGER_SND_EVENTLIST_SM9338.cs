/*
 * One uint trigger ID. SM9361 declares the same name with the same value.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9338 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
    }
}
