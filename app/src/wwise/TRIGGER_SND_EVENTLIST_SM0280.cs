/*
 * Exposes one uint trigger ID constant, shared by name and value with
 * TRIGGER_SND_EVENTLIST_SM0246_B.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0280 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 0xf29acf23;
    }
}
