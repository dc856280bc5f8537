/*
 * Collects thirty-two active uint trigger IDs for EM3500 MTF sounds. Crawl, footstep and body-fall
 * IDs use the generic SND_MOT_EM and SND_AUTO_EM names. They are followed by EM2000-prefixed crawl
 * and body-fall IDs, split by floor material. The class only derives from TRIGGER_BASE and
 * declares constants.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_EM3500_MTF : TRIGGER_BASE
    {
        public const uint SND_MOT_EM_MTF_CRAWL_BODY = 119095455u ; 
        /// <summary>
        /// Left and right are separate IDs, for example ELBOW_L is 4276331033 and ELBOW_R is
        /// 4181615863, so the caller picks the side by name.
        /// </summary>
        public const uint SND_MOT_EM_MTF_CRAWL_ELBOW_L = 4276331033u ; 
        public const uint SND_MOT_EM_MTF_CRAWL_ELBOW_R = 4181615863u ; 
        public const uint SND_MOT_EM_MTF_CRAWL_LIE_PRONE_FOOT_L = 660346154u ; 
        public const uint SND_MOT_EM_MTF_CRAWL_LIE_PRONE_FOOT_R = 768300401u ; 
        public const uint SND_MOT_EM_MTF_CRAWL_SUPINE_FOOT_L = 307032862u ; 
        public const uint SND_MOT_EM_MTF_CRAWL_SUPINE_FOOT_R = 584971372u ; 
        public const uint SND_AUTO_EM_MTF_FS_L_NORMAL = 461374991u ; 
        public const uint SND_AUTO_EM_MTF_FS_R_NORMAL = 2245123392u ; 
        /// <summary>
        /// LANDING is the only SND_AUTO_EM_MTF_FS ID with no L or R variant.
        /// </summary>
        public const uint SND_AUTO_EM_MTF_FS_LANDING = 3431586594u ; 
        public const uint SND_AUTO_EM_MTF_FS_L_SLIDE = 698009690u ; 
        public const uint SND_AUTO_EM_MTF_FS_R_SLIDE = 2604245430u ; 
        public const uint SND_AUTO_EM_MTF_FS_L_STEP = 382923732u ; 
        public const uint SND_AUTO_EM_MTF_FS_R_STEP = 431948918u ; 
        /// <summary>
        /// The AUTO and MOT BODYFALL IDs are distinct (2428146475 and 1174101071), so one cannot
        /// stand in for the other.
        /// </summary>
        public const uint SND_AUTO_EM_MTF_BODYFALL = 2428146475u ; 
        public const uint SND_MOT_EM_MTF_BODYFALL = 1174101071u ; 
        public const uint SND_MOT_EM_MTF_BODYFALL_KNEE = 38840865u ; 
        /// <summary>
        /// The EM2000 crawl IDs come per material, CONCRETE and then WOOD, each with a BODY ID and
        /// an L/R pair of HAND IDs. The later LIEPRONE foot pair uses WOOD2.
        /// </summary>
        public const uint SND_MOT_EM2000_MTF_CRAWL_BODY_MT_CONCRETE = 453830970u ; 
        public const uint SND_MOT_EM2000_MTF_CRAWL_HAND_MT_CONCRETE_L = 3086702019u ; 
        public const uint SND_MOT_EM2000_MTF_CRAWL_HAND_MT_CONCRETE_R = 2735945352u ; 
        public const uint SND_MOT_EM2000_MTF_CRAWL_BODY_MT_WOOD = 2705515273u ; 
        public const uint SND_MOT_EM2000_MTF_CRAWL_HAND_MT_WOOD_L = 2034081881u ; 
        public const uint SND_MOT_EM2000_MTF_CRAWL_HAND_MT_WOOD_R = 645501321u ; 
        public const uint SND_MOT_EM_MTF_CRAWL_HAND_L = 891881983u ; 
        public const uint SND_MOT_EM_MTF_CRAWL_HAND_R = 719587789u ; 
        public const uint SND_MOT_EM2000_MTF_CRAWL_LIEPRONE_FOOT_MT_WOOD2_L = 930654397u ; 
        public const uint SND_MOT_EM2000_MTF_CRAWL_LIEPRONE_FOOT_MT_WOOD2_R = 2751432888u ; 
        public const uint SND_MOT_EM2000_MTF_BODYFALL_EVENT1 = 3928546523u ; 
        public const uint SND_MOT_EM2000_MTF_BODYFALL_EVENT2 = 150698524u ; 
        public const uint SND_MOT_EM2000_MTF_BODYFALL_EVENT3 = 923949986u ; 
        public const uint SND_MOT_EM2000_MTF_BODYFALL_EVENT4 = 1630650259u ; 
        public const uint SND_MOT_EM2000_MTF_BODYFALL_KNEE_EVENT = 3943115820u ; 

    }

}
