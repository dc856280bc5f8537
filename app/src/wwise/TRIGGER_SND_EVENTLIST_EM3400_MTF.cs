/*
 * Holds six uint trigger IDs for EM3400 MTF sounds, four active and two marked Obsolete, in a
 * class derived from TRIGGER_BASE; it has no methods or state, so callers only read the constants.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EM3400_MTF : TRIGGER_BASE
    {
        /// <summary>
        /// The active IDs come in L and R pairs for each WOOD1 motion, while the two Obsolete IDs
        /// below have no side suffix.
        /// </summary>
        public const uint SND_MOT_EM3400_MTF_FS_NORMAL_WALK_MT_WOOD1_L = 1750574857u ; 
        public const uint SND_MOT_EM3400_MTF_FS_NORMAL_WALK_MT_WOOD1_R = 1452375627u ; 
        public const uint SND_MOT_EM3400_MTF_FS_SLIDE_SOFT_MT_WOOD1_L = 863033768u ; 
        public const uint SND_MOT_EM3400_MTF_FS_SLIDE_SOFT_MT_WOOD1_R = 3687068841u ; 
        // 2026/03/09 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM3400_MTF_FS_NORMAL_WALK_MT_WOOD1 = 4282949587u ; 
        // 2026/03/09 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM3400_MTF_FS_SLIDE_SOFT_MT_WOOD1 = 400865341u ; 

    }

}
