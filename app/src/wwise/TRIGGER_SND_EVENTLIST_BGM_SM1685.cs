/*
 * Holds the SM1685 music trigger IDs as uint constants, with live entries first and Obsolete ones
 * after.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_SM1685 : TRIGGER_BASE
    {
        /// <summary>
        /// Same value as the Obsolete SND_MOT_BGM_TATOO_DOLL in TRIGGER_SND_EVENTLIST_BGM_CHP3.
        /// </summary>
        public const uint SND_MOT_BGM_TATOO_DOLL = 3046035885u;

        public const uint SND_MOT_BGM_TATOO_DOLL_ORGEL = 87412097u;

        public const uint SND_MOT_BGM_STOP_TATOO_DOLL_ORGEL = 1855104349u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_SM1685_TATOO_DOLL_MUSIC = 2671475129u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_STOP_SM1685_TATOO_DOLL_MUSIC = 1158317672u;

        /// <summary>
        /// These two are Obsolete here but live, with the same values, in
        /// TRIGGER_SND_EVENTLIST_BGM_SM1686.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_SM1686_SOURCE_02_1 = 918707698u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_SM1686_SOURCE_02_2 = 1552998898u;
    }
}
