/*
 * Holds three current trigger IDs and two obsolete ones; the obsolete
 * SND_MOT_EVENT_E3_EM9300_V_DIALOGUE repeats the value 1723369690 from
 * TRIGGER_SND_EVENTLIST_EM9300_V_DIALOGUE_E3.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EVENT_E3_PLAYER_EM9300_V : TRIGGER_BASE
    {
        
        public const uint SND_DF_EVENT_E3_EM9300_V_BREATH_IDLE = 2532038081U;
        
        /// <summary>
        /// Its value is unrelated to the idle ID above.
        /// </summary>
        public const uint SND_DF_STOP_EVENT_E3_EM9300_V_BREATH_IDLE = 3397880512U;
        
        public const uint SND_CLIP_EVENT_E3_EM9300_V_BREATH_01 = 844388639U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_E3_EM9300_V_BREATH_IDLE_WEAK = 882086884U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_E3_EM9300_V_DIALOGUE = 1723369690U;
    }
}
