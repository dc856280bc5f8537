/*
 * Holds the shared detail-search trigger ID for SM2153, plus the Obsolete TEST_TRIG.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2153 : TRIGGER_BASE
    {
        //; インタラクト：詳細検索開始

        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        /* 汎用Trigger  */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
