/*
 * One uint trigger ID, with the same name and value as in SM9338.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9361 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
    }
}
