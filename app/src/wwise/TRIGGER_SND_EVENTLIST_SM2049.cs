/*
 * Lists SM2049's key and search trigger IDs as uint constants; the insert, turn and search values
 * match the same names in the SM2050 list.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2049 : TRIGGER_BASE
    {
        /// <summary>SND_MOT_SM_SE_DOOR_KEY_INSERT</summary>
        public const uint SND_MOT_SM_SE_DOOR_KEY_INSERT = 2412598173;
        /// <summary>SND_MOT_SM_SE_DOOR_KEY_TURN</summary>
        public const uint SND_MOT_SM_SE_DOOR_KEY_TURN = 1739731260;
        /// <summary>SND_DF_SM_SE_INTERACT_DETAIL_SERACH</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
        /// <summary>
        /// Flagged for removal, so any reference to it gets a build warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
