/*
 * Holds four uint trigger IDs, including TEST_TRIG, which is a public constant like the others
 * with nothing limiting its use.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EVENT_E3_PLAYER_EM9300_SE : TRIGGER_BASE
    {
        
        public const uint TEST_TRIG = 2701046043U;
        
        public const uint SND_AUTO_EVENT_E3_EM9300_SE_CREAK = 1554658250U;
        
        public const uint SND_MOT_EVENT_E3_EM9300_SE_FS_STEP = 3891819076U;
        
        public const uint SND_AUTO_EVENT_E3_EM9300_SE_MVNT_CLOTH = 657021550U;
    }
}
