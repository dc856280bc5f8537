/*
 * Lists SM2058's crank trigger IDs: five live uint constants, then seven flagged with Obsolete,
 * whose message says each ID is due for deletion. The search and item-set values equal those of
 * the same names in the SM2029 list, so the shared IDs stay in step only if both copies are edited
 * together.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// SND イベントリスト
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2058 : TRIGGER_BASE
    {
        /// <summary>SND_MOT_SM_SE_CRANK_ROTATION</summary>
        public const uint SND_MOT_SM_SE_CRANK_ROTATION = 2506776582;
        /// <summary>SND_DF_SM_SE_INTERACT_DETAIL_SERACH</summary>
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
        /// <summary>SND_FSM_SM_SE_ITEM_SET</summary>
        public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906;
        /// <summary>SND_MOT_SM_SE_CRANK_GRAB</summary>
        public const uint SND_MOT_SM_SE_CRANK_GRAB = 2497847280;
        /// <summary>SND_FSM_SM2058_SE_CRANK_REMOVE</summary>
        public const uint SND_FSM_SM2058_SE_CRANK_REMOVE = 42848908;
        /// <summary>
        /// Every constant from here down is flagged; this one's name carries SM2059 even though it
        /// sits in the SM2058 list.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2059_SE_CRANK_BASE_ROTATE_WIRE_POSITION = 4060110294;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CRANK_TURN_A = 1161063654;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CRANK_TURN_B = 1764951246;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CRANK_TURN_C = 985518365;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CRANK_TURN_END = 1647242245;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2058_SE_CRANK_TURN = 2072985941;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2058_SE_CRANK_TURN_END = 1475559244;
        /// <summary>
        /// Shares its value with TEST_TRIG in the other lists.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043;
    }
}
