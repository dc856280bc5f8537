/*
 * Names uint trigger IDs for the SM2120 balloon gimmick and an item-set sound. The newest item-set
 * sound is SND_FSM_SM_SE_ITEM_SET, while an effect start and TEST_TRIG are Obsolete.
 */
using app.wwise;
using System;

namespace app.wwise
{
    /// <summary>
    /// Shares SND_DF_SM_SE_INTERACT_DETAIL_SERACH with other classes. The balloon IDs cover
    /// inflating, bursting, and the blowing loop with its stop.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM2120 : TRIGGER_BASE
    {
        //; インタラクト：詳細検索開始
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

        //; タンクへの吸気音LP
        public const uint SND_MOT_SM2120_SE_BALLOON_INFLATE = 927497638u;
        //; 膨らみきって破裂した音
        public const uint SND_MOT_SM2120_SE_BALLOON_BLAST = 2776201862u;

        //; 送風音・膨らむ音が継続的に鳴る
        public const uint SND_MOT_SM2120_SE_AIR_COMP_EXHALE_BALLOON_ATTACHED_LP = 2981074050u;
        //; 送風音・膨らむ音を終了
        public const uint SND_MOT_STOP_SM2120_SE_AIR_COMP_EXHALE_BALLOON_IN_LP = 4193889220u;
        //; 特殊 : 実際に使用された最新の音源
        public const uint SND_FSM_SM_SE_ITEM_SET = 1773160906u;

        /// <summary>
        /// This effect start is Obsolete, and no matching stop exists in this class.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint EFF_START_8B38523D2DD04D6FB5942A4B24BE2D3A = 876706926u;

        /* 汎用Trigger  */
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
