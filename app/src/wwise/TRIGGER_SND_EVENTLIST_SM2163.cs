/*
 * Names uint trigger IDs for the SM2163 doll cage: opening it and a separate open-start ID. The
 * closet, dial and SM0109 closet-close IDs are Obsolete.
 */
using app.wwise;
using System;

namespace app.wwise
{
    /// <summary>
    /// SND_MOT_SM_SE_CLOSET_OPEN has the same value, 4111233390, as the Obsolete constant of that
    /// name in SM2093.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2163 : TRIGGER_BASE
    {
        /* MOT:サウンドオブジェクト(モーション) / SM2163 / SE */

        //; 人形セットの檻を開ける音
        public const uint SND_MOT_SM2163_SE_CAGE_OPEN = 1571223340u;

        //開き始めでマスターギミック音源が起動してしまうので、代用
        public const uint SND_MOT_SM2163_SE_CAGE_OPEN_START = 2999688537u;

        //; クローゼット開ける: おそらくクローゼットはもう使われていない
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390u;

        //; 除殻ギミック(笛の音)
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2163_SE_CAGE_DIAL = 2686037683u;

        //; 柱時計が再生されないので、代わりに使っていた代替音
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0109_SE_CLOSET_CLOSE = 1282051387u;
    }
}
