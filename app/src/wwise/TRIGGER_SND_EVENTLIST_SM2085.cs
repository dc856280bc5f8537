/*
 * Holds SM2085's one live trigger ID and a TEST_TRIG flagged for deletion.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2085 : TRIGGER_BASE
    {
        /// <summary>SND_GN_SM2085_SE_CHAIN_SWING_LP</summary>
        public const uint SND_GN_SM2085_SE_CHAIN_SWING_LP = 1968860267;
        /// <summary>
        /// Shares its value with every other TEST_TRIG shown.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
