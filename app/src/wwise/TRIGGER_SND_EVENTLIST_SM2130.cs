/*
 * Names uint trigger IDs for the SM2130 time bomb: setting it and the tick loop after it is
 * placed, plus the shared detail-search ID. The AUTO set variant and TEST_TRIG are Obsolete.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2130 : TRIGGER_BASE
    {
        //; インタラクト：詳細検索開始
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        //; 時限爆弾：セット
        public const uint SND_MOT_SM2130_SE_TIMEBOMB_SET = 256861774u;
        //; 時限爆弾：設置後ティック音
        public const uint SND_FSM_SM2130_SE_BOMB_TIMER_LP = 2107894931u;

        // こちらは使用中止（接続遅延用のダミー）
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM2130_SE_TIMEBOMB_SET = 426691744u;

        /* 汎用Trigger  */
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
