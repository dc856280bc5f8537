/*
 * Holds two uint trigger IDs whose names and values also appear in
 * TRIGGER_SND_EVENTLIST_BGM_SYSTEM.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_BGM_KEY_VISUAL_MUSIC : TRIGGER_BASE
    {
        public const uint SND_DF_BGM_KEY_VISUAL_MUSIC = 1075700925u;

        public const uint SND_DF_BGM_STOP_KEY_VISUAL_MUSIC = 345262938u;
    }
}
