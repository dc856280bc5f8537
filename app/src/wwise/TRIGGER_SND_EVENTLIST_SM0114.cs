/*
 * Holds two constant uint trigger IDs, an open and close pair, with no logic.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_SM0114 : TRIGGER_BASE
    {
        public const uint SND_CLIP_SM0114_CURTAIN_PLASTIC_OPEN_TEST = 4251652008;
        public const uint SND_CLIP_SM0114_CURTAIN_PLASTIC_CLOSE_TEST = 3539608766;
    }
}
