/*
 * Holds two live uint trigger IDs followed by six Obsolete ones. Each Obsolete value equals the
 * member of the same name in TRIGGER_SND_EVENTLIST_BGM_CHP3.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_SM1686 : TRIGGER_BASE
    {
        public const uint SND_FSM_BGM_SM1686_SOURCE_02_1 = 918707698u;

        public const uint SND_FSM_BGM_SM1686_SOURCE_02_2 = 1552998898u;

        /// <summary>
        /// Of these six, all but SND_COL_ENTER_THE_LUCAS_HOUSE are live in
        /// TRIGGER_SND_EVENTLIST_BGM_CHP3, so that class gives the same numbers without a warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_BGM_HOR_JACK_01 = 244069218u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_BGM_C03_00 = 276353124u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_BGM_HOR_JACK_AND_DAVE = 3315531399u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENTER_THE_LUCAS_HOUSE = 2742046875u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_BGM_BTL_JACK_HIT_01 = 2649576329u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_LUCAS_DOOR = 2724965597u;
    }
}
