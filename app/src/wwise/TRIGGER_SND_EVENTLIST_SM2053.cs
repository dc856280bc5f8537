/*
 * Holds one live trigger ID for SM2053 and one ID flagged for deletion.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2053 : TRIGGER_BASE
    {
        /// <summary>SND_MOT_SM_SE_OBSTACLE_FALLDOWN</summary>
        public const uint SND_MOT_SM_SE_OBSTACLE_FALLDOWN = 998388447;
        /// <summary>
        /// Same value as every other TEST_TRIG shown.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
