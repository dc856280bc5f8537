/*
 * Holds two live door-open trigger IDs and one ID flagged for deletion.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2065_UNIQUE : TRIGGER_BASE
    {
        /// <summary>SND_MOT_SM_SE_DOOR_OPEN_BY_EM</summary>
        public const uint SND_MOT_SM_SE_DOOR_OPEN_BY_EM = 1696041740;
        /// <summary>SND_MOT_SM_SE_DOOR_KICK_OPEN_BY_EM</summary>
        public const uint SND_MOT_SM_SE_DOOR_KICK_OPEN_BY_EM = 719370212;
        /// <summary>
        /// Its name carries SM9012 even though it sits in the SM2065 list.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM9012_SE_LVD_DOOR_AUTO_CLOSE = 1771024391;
    }
}
