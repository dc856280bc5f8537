/*
 * Holds SM2060's trigger IDs: one live rotate ID, then bridge and test IDs flagged for deletion.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2060 : TRIGGER_BASE
    {
        /// <summary>SND_MOT_SM2060_SE_CRANK_BRIGE_ROTATE</summary>
        public const uint SND_MOT_SM2060_SE_CRANK_BRIGE_ROTATE = 103511237;
        /// <summary>
        /// The A, B and END bridge IDs are flagged as a set, while the rotate ID above has no flag.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2060_SE_BRIDGE_UP_A = 4207099065;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2060_SE_BRIDGE_UP_B = 1943115781;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2060_SE_BRIDGE_UP_END = 2509609169;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
