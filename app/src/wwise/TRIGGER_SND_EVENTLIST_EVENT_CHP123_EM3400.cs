/*
 * Lists this group's trigger IDs as uint constants: four active and four flagged Obsolete, with
 * System imported for that attribute.
 */
using System;

namespace app.wwise {
    class TRIGGER_SND_EVENTLIST_EVENT_CHP123_EM3400 : TRIGGER_BASE
    {
        public const uint SND_MOT_EVENT_C123_E04_00_EM3400_HAND_01 = 2915565725u;
        public const uint SND_MOT_EVENT_C123_E04_00_EM3400_HAND_02 = 1924955279u;
        public const uint SND_MOT_EVENT_C123_E04_00_EM3400_STAPLER_01 = 2379030367u;
        public const uint SND_MOT_EVENT_C123_E04_00_EM3400_STAPLER_02 = 129138016u;
        /// <summary>
        /// Obsolete with only a message makes each use compile with a warning, not an error. The
        /// value still resolves, so deleting the constant is what breaks callers.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM3400_MTF_FS_NORMAL_WALK_MT_WOOD1_L = 1750574857u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM3400_MTF_FS_NORMAL_WALK_MT_WOOD1_R = 1452375627u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM3400_MTF_FS_SLIDE_SOFT_MT_WOOD1_L = 863033768u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM3400_MTF_FS_SLIDE_SOFT_MT_WOOD1_R = 3687068841u;
    }
}
