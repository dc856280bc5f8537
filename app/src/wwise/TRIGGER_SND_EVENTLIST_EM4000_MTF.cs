/*
 * Declares named uint trigger IDs for EM4000 MTF motion events as compile-time constants in a
 * class derived from TRIGGER_BASE. The class has no methods or state, and it needs no using
 * directive because no attribute is applied.
 */
namespace app.wwise {
    // app.wwise.TRIGGER_SND_EVENTLIST_EM4000_MTF




    internal class TRIGGER_SND_EVENTLIST_EM4000_MTF : TRIGGER_BASE {

        public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991u;

        public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 2245123392u;

        public const uint SND_AUTO_EM_MTF_FS_LANDING = 3431586594u;

        public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 698009690u;

        public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 2604245430u;

        public const uint SND_AUTO_EM_MTF_FS_L_STEP = 382923732u;

        public const uint SND_AUTO_EM_MTF_FS_R_STEP = 431948918u;

        public const uint SND_MOT_EM_MTF_FS_L_NORMAL = 1365191041u;

        public const uint SND_MOT_EM_MTF_FS_R_NORMAL = 136412790u;

        public const uint SND_MOT_EM_MTF_FS_L_SLIDE = 811034503u;

        public const uint SND_MOT_EM_MTF_FS_R_SLIDE = 3175078913u;

        public const uint SND_MOT_EM_MTF_FS_L_STEP = 830071285u;

        public const uint SND_MOT_EM_MTF_FS_R_STEP = 1844811007u;

        /// <summary>
        /// The thirteen FS IDs above match those in the EM3600 MTF class, but both BODYFALL IDs
        /// here differ from that class's body-fall values.
        /// </summary>
        public const uint SND_MOT_EM4000_MTF_BODYFALL = 1750188291u;

        public const uint SND_MOT_EM4000_MTF_BODYFALL_KNEE = 3280413801u;
    }
}
