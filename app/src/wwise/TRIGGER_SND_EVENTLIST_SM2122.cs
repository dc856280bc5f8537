/*
 * Names uint trigger IDs for the SM2122 can: detail search, taking an insect out, opening the can,
 * a clang, and a start ID used during the insect cutscene.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2122 : TRIGGER_BASE
    {
        //; インタラクト：詳細検索開始
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        // チョコ缶から虫を取り出すときの音
        public const uint SND_FSM_SM2122_SE_INSECT_FROM_CAN = 1355440201u;

        // 開けた後の音はどっち？；(共通 : ドール開閉・クッキー缶開閉・引き出し開閉)
        public const uint SND_MOT_SM2122_SE_COOKIE_CAN_OPEN = 3310584045u;

        // 特殊 : 実際に使用された最新の音源
        public const uint SND_FSM_SN2122_SE_CAN_CLANG = 1152694862u;

        // 虫入手のムービー中
        public const uint SND_FSM_SM2122_SE_INSEXT_FROM_CAN_START = 4119306028u;

        /// <summary>
        /// The Obsolete FSM can-open ID differs in value from the live MOT can-open ID above.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2122_SE_COOKIE_CAN_OPEN = 2491508670u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint EFF_START_6B19C82A59414EC6A0ACEB5AE3FE6A33 = 2710840701u;
    }
}
