/*
 * Holds four live uint trigger IDs. Three of them carry the same values as Obsolete members of
 * TRIGGER_SND_EVENTLIST_BGM_CHP3, and PUZZLE_LAST_PANIC matches a live one there.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_FF040 : TRIGGER_BASE
    {
        public const uint SND_FSM_BGM_HAPPY_BIRTHDAY = 1761387675u;

        public const uint SND_FSM_BGM_STOP_HAPPY_BIRTHDAY = 3910910958u;

        public const uint SND_FSM_BGM_START_LUCAS_PUZZLE = 4068551656u;

        public const uint SND_FSM_BGM_PUZZLE_LAST_PANIC = 3505447372u;
    }
}
