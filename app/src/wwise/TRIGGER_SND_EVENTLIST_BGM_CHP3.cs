/*
 * Gathers the CHP3 music and event trigger IDs as uint constants in one internal class derived
 * from TRIGGER_BASE. Each constant is read as TRIGGER_SND_EVENTLIST_BGM_CHP3.NAME, and the
 * compiler puts the literal number in its place. Entries under Obsolete still compile, but every
 * reference raises a warning carrying the attribute's removal notice, and that attribute is why
 * System is imported.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_CHP3 : TRIGGER_BASE
    {
        public const uint SND_MOT_BGM_HOR_JACK_01 = 244069218u;

        public const uint SND_MOT_BGM_C03_00 = 276353124u;

        public const uint SND_FSM_BGM_ENTER_THE_HALL = 1432345673u;

        public const uint SND_MOT_BGM_HOR_JACK_AND_DAVE = 3315531399u;

        public const uint SND_FSM_BGM_ENTER_THE_LUCAS_HOUSE = 518426823u;

        public const uint SND_MOT_BGM_BTL_JACK_HIT_01 = 2649576329u;

        public const uint SND_FSM_BGM_BATTLE_SIEGE = 2561305293u;

        public const uint SND_MOT_EVENT_LUCAS_DOOR = 2724965597u;

        public const uint SND_FSM_BGM_ENTER_THE_GARDEN = 1774836595u;

        public const uint SND_FSM_BGM_MARGE_RUN_AWAY = 2761583664u;

        public const uint SND_MOT_BGM_C03E31_00 = 609000280u;

        public const uint SND_MOT_BGM_C03E55 = 2026477925u;

        public const uint SND_FSM_BGM_ENTER_THE_ALTER = 1451434452u;

        public const uint SND_FSM_BGM_HORROR_PIANO = 844678821u;

        public const uint SND_FSM_BGM_STOP_HORROR_PIANO = 1778978178u;

        /// <summary>
        /// Same value as the live SND_FSM_BGM_PUZZLE_LAST_PANIC in TRIGGER_SND_EVENTLIST_BGM_FF040,
        /// so either name yields the identical ID.
        /// </summary>
        public const uint SND_FSM_BGM_PUZZLE_LAST_PANIC = 3505447372u;

        public const uint SND_FSM_BGM_STOP_ENTER_THE_LUCAS_HOUSE = 2999369636u;

        public const uint SND_MOT_BGM_C03E50 = 993137588u;

        public const uint SND_FSM_BGM_MEET_MIA_ZOE = 3734802578u;

        public const uint SND_MARKER_BGM_CALL_FROM_LUCAS = 1377105102u;

        public const uint SND_MOT_BGM_C03E42 = 1414855161u;

        public const uint SND_MOT_BGM_THE_FIRST_ENCOUNT = 3332968894u;

        public const uint SND_FSM_BGM_C03E40 = 2548904612u;

        /// <summary>
        /// Its value differs from the live SND_FSM_BGM_C03E40 above, so the two names are not
        /// interchangeable.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_BGM_C03E40 = 3059298816u;

        /// <summary>
        /// This entry and the two HAPPY_BIRTHDAY entries keep the same values as live constants in
        /// TRIGGER_SND_EVENTLIST_BGM_FF040. Referencing them through that class gives the same
        /// number without the warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_START_LUCAS_PUZZLE = 4068551656u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_HAPPY_BIRTHDAY = 1761387675u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_BGM_STOP_HAPPY_BIRTHDAY = 3910910958u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENTER_THE_LUCAS_HOUSE = 2742046875u;

        /// <summary>
        /// Its value matches the live SND_MOT_BGM_TATOO_DOLL in TRIGGER_SND_EVENTLIST_BGM_SM1685.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_BGM_TATOO_DOLL = 3046035885u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_BGM_JACK_HIT_01 = 3636485230u;
    }
}
