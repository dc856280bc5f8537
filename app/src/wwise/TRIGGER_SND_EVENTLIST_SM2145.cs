/*
 * Names uint trigger IDs for the SM2145 dresser-drawer gimmick: sliding the drawer down, the end
 * of the slide, and the gimmick-activate flag. The spare end trigger, grab, foot, FALL_B and
 * TEST_TRIG are Obsolete.
 */
using app.wwise;
using System;

namespace app.wwise
{
    /// <summary>
    /// Only FALL_A, GIMMICK_ACTIVATE and FALL_END lack Obsolete.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2145 : TRIGGER_BASE
    {
        /* MOT:サウンドオブジェクト(モーション) / SM2145 / SE */

        //; タンスの引き出しを下にずらす
        public const uint SND_MOT_SM2145_SE_LADDER_FALL_A = 623315985u;

        //;ギミック発動フラグが立った音
        public const uint SND_FSM_SM2145_SE_GIMMICK_ACTIVATE = 1074021942u;

        //; タンスの引き出しをずらしきる
        public const uint SND_MOT_SM2145_SE_LADDER_FALL_END = 3488500457u;

        //; 予備トリガー
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2145_SE_LADDER_FALL_END_ADD = 244606929u;

        //; 引き出しをつかむ
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_LADDER_GRAB = 3728601274u;
        //; プレイヤー足音、引き出しギミック用
        //; [プレイヤー側が別のトリガーで音を出しているので、こちらが音を出すと、連続で二重に再生されてしまう]

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_LADDER_FOOT = 2312278851u;

        //;【削除予定】タンスの引き出しを下にずらす音a
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2145_SE_LADDER_FALL_B = 159229829u;

        /* 汎用Trigger  */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
