/*
 * Holds SM2009's trigger IDs as uint constants, which are copied into each place that uses them at
 * build time.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2009 : TRIGGER_BASE
    {
        /// <summary>SND_DF_SM_SE_INTERACT_DETAIL_SERACH</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
        /// <summary>SND_FSM_SM2009_SE_TRIPLE_CREST_INSERT</summary>
        public const uint SND_FSM_SM2009_SE_TRIPLE_CREST_INSERT = 595974324;
        /// <summary>
        /// Marked for removal; every TEST_TRIG in these lists carries this same value.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
