/*
 * Names uint trigger IDs for SM2099: a faucet-close sound and an effect start and stop pair. Three
 * of the six IDs are Obsolete, and callers only read these constants.
 */
using app.wwise;
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM2099 : TRIGGER_BASE
    {
        //; 蛇口を閉める
        public const uint SND_MOT_SM2099_SE_FAUSET_CLOSE = 3913081101u;

        /// <summary>
        /// EFF_START and EFF_STOP share one suffix and differ only in the START or STOP word, so
        /// they read as one pair.
        /// </summary>
        public const uint EFF_START_EFFD01503E5A43FBACCA48A01FD325D0 = 1898985789u;
        public const uint EFF_STOP_EFFD01503E5A43FBACCA48A01FD325D0 = 1510166926u;

        //; 蛇口を閉める : おそらくもう使われていない
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2099_SE_FAUSET_CLOSE = 1085756420u;

        //; カビの噴水から、カビが溢れ出る音
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM2099_SE_MOLD_SHOWER_LP = 235572529u;

        /// <summary>
        /// This is the stop ID for the mold shower loop above, and it is Obsolete like that loop.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_STOP_SM2099_SE_MOLD_SHOWER_LP = 2759494743u;
    }
}
