/*
 * Holds two current trigger IDs and one obsolete one that still builds, with a warning, if
 * referenced.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EM2000_V_DIALOGUE_E3 : TRIGGER_BASE
    {
        
        public const uint SND_MOT_EM2000_V_DIALOGUE_E3_01 = 2863321996U;
        
        public const uint SND_MOT_EM2000_V_DIALOGUE_E3_02 = 49600516U;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_CLIP_EM2000_V_DIALOGUE_E3 = 2432775882U;
    }
}
