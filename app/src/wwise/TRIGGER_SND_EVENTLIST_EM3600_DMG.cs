/*
 * Holds four active uint damage trigger IDs under generic SND_DF_EM names, two of them STOP IDs,
 * plus one Obsolete EM3600 insect ID.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EM3600_DMG : TRIGGER_BASE
    {
        public const uint SND_DF_EM_DMG = 3123814198u ; 
        public const uint SND_DF_EM_DMG_ATTRIBUTION = 3518071202u ; 
        public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION = 4147760645u ; 
        public const uint SND_DF_STOP_EM_DMG_ATTRIBUTION2 = 2442072398u ; 
        // 2026/04/20 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_EM3600_DMG_INSECT = 350675718u ; 

    }

}
