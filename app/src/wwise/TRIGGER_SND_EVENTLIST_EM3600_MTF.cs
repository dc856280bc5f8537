/*
 * Declares named uint trigger IDs for one group of MTF motion events as compile-time constants in
 * a class derived from TRIGGER_BASE. Nothing here runs: there are no methods, no stateful fields
 * and no call order. C# copies a const value into each place that reads it, so a changed number
 * reaches callers only after they are recompiled.
 */
namespace app.wwise {
    // app.wwise.TRIGGER_SND_EVENTLIST_EM3600_MTF

    using System;



    /// <summary>
    /// Every member is a const, so the class declares no instance data of its own. The thirteen
    /// SND_AUTO_EM_MTF_ and SND_MOT_EM_MTF_ FS constants declared first have the same names and
    /// values as in TRIGGER_SND_EVENTLIST_EM4000_MTF, so editing only one copy makes the two
    /// classes give different IDs for the same name.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_EM3600_MTF : TRIGGER_BASE {

        public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991u;

        /// <summary>
        /// At 2245123392 this value is above int.MaxValue (2147483647), so code that needs an int
        /// must use an unchecked cast, which yields -2049843904.
        /// </summary>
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

        public const uint SND_AUTO_EM_MTF_FS_L_HAND_NORMAL = 3865926532u;

        public const uint SND_AUTO_EM_MTF_FS_R_HAND_NORMAL = 3910092956u;

        public const uint SND_MOT_EM_MTF_FS_L_HAND_NORMAL = 1658920129u;

        public const uint SND_MOT_EM_MTF_FS_R_HAND_NORMAL = 4201052897u;

        public const uint SND_MOT_EM3600_MTF_FS_L_HAND_GROUND_HIT = 1112479128u;

        public const uint SND_MOT_EM3600_MTF_FS_R_HAND_GROUND_HIT = 1783683249u;

        public const uint SND_MOT_EM3600_MTF_BODYFALL_KNEE_SLOW = 3331111367u;

        /// <summary>
        /// Unlike the shared FS values, this ID (38840865) and SND_MOT_EM_MTF_BODYFALL (1174101071)
        /// differ from the EM4000 class's BODYFALL_KNEE and BODYFALL constants (3280413801 and
        /// 1750188291).
        /// </summary>
        public const uint SND_MOT_EM_MTF_BODYFALL_KNEE = 38840865u;

        public const uint SND_MOT_EM3600_MTF_DEATH = 3012050513u;

        public const uint SND_MOT_EM3600_MTF_HS_L_LANDING = 1349489515u;

        public const uint SND_MOT_EM3600_MTF_HS_R_LANDING = 2023581716u;

        public const uint SND_MOT_EM3600_MTF_FS_TURN = 1192861287u;

        public const uint SND_MOT_EM3600_MTF_FS_LANDING = 490385507u;

        public const uint SND_MOT_EM3600_MTF_EVENT_LANTERN = 1294851566u;

        public const uint SND_MOT_EM3600_MTF_HS_NORMAL_MT_CONC_L = 1139190281u;

        public const uint SND_MOT_EM3600_MTF_HS_NORMAL_MT_CONC_R = 1024810932u;

        public const uint SND_MOT_EM3600_MTF_HS_NORMAL_MT_SOIL_L = 1639738009u;

        public const uint SND_MOT_EM3600_MTF_HS_NORMAL_MT_SOIL_R = 2233384632u;

        public const uint SND_MOT_EM3600_MTF_HS_NORMAL_MT_WOOD_L = 1078221190u;

        public const uint SND_MOT_EM3600_MTF_HS_NORMAL_MT_WOOD_R = 1075504839u;

        public const uint SND_MOT_EM3600_MTF_HS_SLIDE_MT_CONC_L = 3888245024u;

        public const uint SND_MOT_EM3600_MTF_HS_SLIDE_MT_CONC_R = 3018441158u;

        public const uint SND_MOT_EM3600_MTF_HS_SLIDE_MT_SOIL_L = 1406533912u;

        public const uint SND_MOT_EM3600_MTF_HS_SLIDE_MT_SOIL_R = 879214786u;

        public const uint SND_MOT_EM3600_MTF_HS_SLIDE_MT_WOOD_L = 2817053974u;

        public const uint SND_MOT_EM3600_MTF_HS_SLIDE_MT_WOOD_R = 1285668694u;

        public const uint SND_MOT_EM_MTF_BODYFALL = 1174101071u;

        public const uint SND_MOT_EM3600_MTF_FS_BEATEN = 433556839u;

        public const uint SND_MOT_EM_MTF_BODYFALL_KNEE_R = 751292769u;

        public const uint SND_MOT_EM3600_MTF_FS_LANDING_L = 36597213u;

        /// <summary>
        /// The Obsolete attribute's second argument is false, so a reference to this constant
        /// compiles with a warning carrying the message rather than an error. Its value, 104132871,
        /// differs from SND_MOT_EM_MTF_BODYFALL.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MOT_MTF_BODYFALL = 104132871u;
    }
}
