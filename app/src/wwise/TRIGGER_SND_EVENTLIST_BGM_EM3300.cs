/*
 * Holds the EM3300 music trigger IDs: two live start and stop pairs, going by their names,
 * followed by seven Obsolete SND_DF_ entries whose references compile with a warning. None of the
 * obsolete values reappears among the live ones in this class.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_EM3300 : TRIGGER_BASE
    {
        public const uint SND_FSM_BGM_EM3300_SING = 4178071573u;

        public const uint SND_FSM_BGM_STOP_EM3300_SING = 1264772966u;

        /// <summary>
        /// This pair is named with EM3000 but is declared in this class, so it is reached through
        /// TRIGGER_SND_EVENTLIST_BGM_EM3300.
        /// </summary>
        public const uint SND_FSM_BGM_EM3000_SING_LAST = 2444653024u;

        public const uint SND_FSM_BGM_STOP_EM3000_SING_LAST = 1503198268u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_PLAY_EM3300_SING_LOOP = 3015141345u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_STOP_EM3300_SING_LOOP = 4223298283u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_EM3300_SING = 3695346398u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_EM3300_STOP_SING = 102312661u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_EM3300_ATTACK = 116295587u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_EM3300_STRUGGLE = 4022580301u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_EM3300_STRUGGLE_END = 3421384888u;
    }
}
