/*
 * Lists trigger IDs as public const uint members of a TRIGGER_BASE subclass, read by class name
 * and copied into callers at compile time. Paired L and R names hold different values, so each
 * side must be passed on its own. Only TEST_TRIG is marked Obsolete, so using it warns but still
 * compiles.
 */
using System;

namespace app.wwise {
    class TRIGGER_SND_EVENTLIST_EM3000_MTF : TRIGGER_BASE {
        public const uint SND_MOT_EM_MTF_BODYFALL = 1174101071u;
        public const uint SND_MOT_EM_MTF_BODYFALL_KNEE = 38840865u;
        public const uint SND_MOT_EM_MTF_FS_L_NORMAL = 1365191041u;
        public const uint SND_MOT_EM_MTF_FS_R_NORMAL = 136412790u;
        /// <summary>
        /// SND_AUTO and SND_MOT names with the same ending hold different values. For example,
        /// SND_AUTO_EM_MTF_FS_LANDING is 3431586594u here, while SND_MOT_EM_MTF_FS_LANDING is
        /// 2451434986u.
        /// </summary>
        public const uint SND_AUTO_EM_MTF_FS_LANDING = 3431586594u;
        public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991u;
        public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 2245123392u;
        public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 698009690u;
        public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 2604245430u;
        public const uint SND_AUTO_EM_MTF_FS_L_STEP = 382923732u;
        public const uint SND_AUTO_EM_MTF_FS_R_STEP = 431948918u;
        public const uint SND_AUTO_EM_MTF_BODYFALL = 2428146475u;
        public const uint SND_MOT_EM_MTF_CRAWL_HAND_L = 891881983u;
        public const uint SND_MOT_EM_MTF_CRAWL_HAND_R = 719587789u;
        public const uint SND_MOT_EM_MTF_FS_LANDING = 2451434986u;
        public const uint SND_MOT_EM3000_MTF_FS_NORMAL_WALK_MT_CONCRETE_L = 228581420u;
        public const uint SND_MOT_EM3000_MTF_FS_NORMAL_WALK_MT_CONCRETE_R = 350071383u;
        public const uint SND_MOT_EM3000_MTF_FS_NORMAL_WALK_MT_WOOD1_L = 791799605u;
        public const uint SND_MOT_EM3000_MTF_FS_NORMAL_WALK_MT_WOOD1_R = 2493794735u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
}
