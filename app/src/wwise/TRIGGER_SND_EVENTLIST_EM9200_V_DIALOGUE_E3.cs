/*
 * Holds two current trigger IDs and one obsolete one; any use of the obsolete one builds with only
 * a warning.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EM9200_V_DIALOGUE_E3 : TRIGGER_BASE
    {
        
        public const uint SND_MOT_EM9200_V_DIALOGUE_E3_01 = 733553051U;
        
        public const uint SND_MOT_EM9200_V_DIALOGUE_E3_02 = 641018885U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_CLIP_EM9200_V_DIALOGUE_E3 = 2516286555U;
    }
}
