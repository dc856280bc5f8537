/*
 * Names uint trigger IDs for SM2146: the shared detail-search ID and two sounds for the gimmick
 * release cutscene. The MOT GIMMICK_ON is Obsolete, and the FSM GIMMICK_ON is the live one.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2146 : TRIGGER_BASE
    {
        //; インタラクト：詳細検索開始

        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        //;襲撃ムービーの音、ギミック解除演出
        public const uint SND_FSM_SM2146_SE_TROPHY_PARTS_OFF = 2937773223u;

        //;ギミック解除演出の音、背景小ドラム
        public const uint SND_FSM_SM2146_SE_GIMMICK_ON = 4119890851u;

        //;【削除予定】背景を下から支える木材が倒れ始める
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2146_SE_GIMMICK_ON = 2005031880u;
    }
}
