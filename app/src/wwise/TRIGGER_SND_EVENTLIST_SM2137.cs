/*
 * Holds only the shared detail-search trigger ID for SM2137.
 */
using app.wwise;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2137 : TRIGGER_BASE
    {
        //; インタラクト：詳細検索開始
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
}
