/*
 * Names uint trigger IDs for the SM2111 air pump gimmick, grouped under the GNT, COL and MOT
 * category notes. Only the activate loop is live. The exhale loops, their stop ID and TEST_TRIG
 * are Obsolete.
 */
using app.wwise;
using System;

namespace app.wwise
{
    /// <summary>
    /// The MOT start ID ends in ATTACHED_LP and its stop ID ends in IN_LP. Pair them by these
    /// names, not by matching suffixes.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2111 : TRIGGER_BASE
    {
        /* GNT:ギミック / SM2111 / SE */

        //; 空気入れが起動した音。それなりの音量でゲーム内が流れる
        //; エアコンである筈なのに、ここから送風音が出始めたり終わったりする

        public const uint SND_GNT_SM2111_SE_AIR_COMP_ACTIVATE_LP = 736425107u;

        /* COL / ゲームサウンド / SM2111 */

        // 空気入れから送風音、膨らむ音が出続けている音
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_SM2111_SE_AIR_COMP_EXHALE_LP = 1788777307u;

        /* MOT:サウンドオブジェクト(モーション) / SM2111(風船ギミック) / SE */

        //; 空気入れから送風音、膨らむ音が継続的に鳴る
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM2111_SE_AIR_COMP_EXHALE_BALLOON_ATTACHED_LP = 2516348881u;

        //; 送風音・膨らむ音を終了
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_STOP_SM2111_SE_AIR_COMP_EXHALE_BALLOON_IN_LP = 3897483343u;

        /* 汎用Trigger  */

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
