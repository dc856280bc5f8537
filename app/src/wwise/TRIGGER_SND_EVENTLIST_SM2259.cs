/*
 * Holds one Wwise trigger ID, the shared interact value used elsewhere here.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2259 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843U;
    }
}
