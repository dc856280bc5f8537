/*
 * Holds the EM3500 music trigger IDs as uint constants, with the three live EVELINE_SONG entries
 * first and the Obsolete numbered SING entries after.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_EM3500 : TRIGGER_BASE
    {
        public const uint SND_FSM_BGM_EVELINE_SONG = 3557334712u;

        public const uint SND_FSM_BGM_EVELINE_SONG_STOP = 3684640151u;

        public const uint SND_FSM_BGM_EVELINE_SONG_FROM_HEAVEN = 992001265u;

        /// <summary>
        /// The numbered SING entries share no value with the live ones, so moving off them means
        /// choosing a live name rather than reusing a number.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_EM3500_SING_1 = 3317731445u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_EM3500_SING_2 = 598630459u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_EM3500_SING_3 = 1150636161u;
    }
}
