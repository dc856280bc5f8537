/*
 * Holds the CH4 LVD_LIB_SE clip trigger IDs: four numbered GRANDMOTHER_TENTACLE entries and a
 * START entry, each with its own value and none Obsolete.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_CH4_LVD_LIB_SE : TRIGGER_BASE
    {
        public const uint SND_CLIP_C4_LVD_SE_GRANDMOTHER_TENTACLE_1 = 2653986387u;

        public const uint SND_CLIP_C4_LVD_SE_GRANDMOTHER_TENTACLE_2 = 3963007128u;

        public const uint SND_CLIP_C4_LVD_SE_GRANDMOTHER_TENTACLE_3 = 3521815133u;

        public const uint SND_CLIP_C4_LVD_SE_GRANDMOTHER_TENTACLE_4 = 524994406u;

        public const uint SND_CLIP_C4_LVD_SE_GRANDMOTHER_TENTACLE_START = 234142397u;
    }
}
