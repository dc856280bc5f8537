/*
 * Holds a single obsolete trigger ID, 1723369690, which is also declared obsolete in
 * TRIGGER_SND_EVENTLIST_EVENT_E3_PLAYER_EM9300_V.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EM9300_V_DIALOGUE_E3 : TRIGGER_BASE
    {

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_E3_EM9300_V_DIALOGUE = 1723369690U;
    }
}
