/*
 * Holds two uint trigger IDs; the search value also appears in SM9095.
 */
namespace app.wwise
{

internal class TRIGGER_SND_EVENTLIST_SM9092 : TRIGGER_BASE
{
    public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906u;
}
}
