/*
 * Gives one live uint trigger ID, for the lid of the SM2118 hidden bomb box, plus the shared
 * Obsolete TEST_TRIG.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2118 : TRIGGER_BASE
    {
        /* MOT:サウンドオブジェクト(モーション) / SM2118(隠し爆弾ボックス) / SE */

        //; 隠し爆弾が入った缶のフタが開く音
        //; 楽譜額の中央に隠し爆弾ボックスのバネ横あたり
        public const uint SND_MOT_SM2118_SE_BOX_HIDDENBOMB_OPEN = 1824552348u;

        /* 汎用Trigger  */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
