/*
 * Holds one uint trigger ID, the same value SM9092 declares under that name.
 */
namespace app.wwise
{

internal class TRIGGER_SND_EVENTLIST_SM9095 : TRIGGER_BASE
{
    public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
}
}
