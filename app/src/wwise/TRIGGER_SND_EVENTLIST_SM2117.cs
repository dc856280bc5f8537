/*
 * Names uint trigger IDs for breaking the SM2117 table: one break sound, three debris sounds at
 * separate positions, and an Obsolete older trigger and test trigger.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2117 : TRIGGER_BASE
    {
        /* MOT:サウンドオブジェクト(モーション) / SM2117(ボンバブルテーブル) / SE */

        //;ボンバブルテーブルを壊す
        public const uint SND_MOT_SM2117_SE_BOMBTABLE_BREAK = 1440003767u;

        //;ボンバブルテーブルを壊した時の破片音VertexAnimation用
        public const uint SND_MOT_SM2117_SE_BOMBTABLE_BREAK_DEBRIS_POS1 = 3834747916u;
        /// <summary>
        /// POS2 and POS3 continue the debris series that starts at POS1, and each has its own
        /// unrelated value.
        /// </summary>
        public const uint SND_MOT_SM2117_SE_BOMBTABLE_BREAK_DEBRIS_POS2 = 231236329u;
        public const uint SND_MOT_SM2117_SE_BOMBTABLE_BREAK_DEBRIS_POS3 = 676652281u;

        //;旧トリガー
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2117_SE_TABLE_BREAK_A = 29637588u;

        /* 汎用Trigger  */
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
