/*
 * Holds only the shared detail-search trigger ID, 4070231843, for SM2127.
 */
using app.wwise;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2127 : TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
}
