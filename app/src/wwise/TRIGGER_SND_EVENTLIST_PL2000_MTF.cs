/*
 * Gathers uint trigger IDs named for landing, body falls, walking, running, stepping, sliding,
 * crouching and crawling under one internal class, so code in this assembly can use them by name.
 * Each value is a const, so the compiler copies the number into every place that uses it, and a
 * changed value takes effect only where that code is rebuilt.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL2000_MTF : TRIGGER_BASE
    {
        /// <summary>
        /// Left and right variants are separate values with no numeric link between them, e.g.
        /// L_NORMAL is 3636714544 and R_NORMAL is 641322833, so each side must be used by its own
        /// name.
        /// </summary>
        public const uint SND_AUTO_PL_MTF_FS_L_NORMAL = 3636714544;
        public const uint SND_AUTO_PL_MTF_FS_R_NORMAL = 641322833;
        public const uint SND_AUTO_PL_MTF_FS_L_RUN = 177603062;
        public const uint SND_AUTO_PL_MTF_FS_R_RUN = 1586815517;
        public const uint SND_AUTO_PL_MTF_FS_L_CROUCH = 500956000;
        public const uint SND_AUTO_PL_MTF_FS_R_CROUCH = 1353237332;
        public const uint SND_AUTO_PL_MTF_FS_L_SLIDE = 2354020515;
        public const uint SND_AUTO_PL_MTF_FS_R_SLIDE = 1805720322;
        public const uint SND_AUTO_PL_MTF_FS_L_STEP = 312332609;
        public const uint SND_AUTO_PL_MTF_FS_R_STEP = 2247494892;
        public const uint SND_AUTO_PL_MTF_FS_LANDING = 1450594477;
        public const uint SND_AUTO_PL_MTF_BODYFALL = 1073976424;
        public const uint SND_MOT_PL_MTF_FS_LANDING = 4079835587;
        public const uint SND_MOT_PL_MTF_BODYFALL_BACKDOWN = 3384243317;
        public const uint SND_MOT_PL_MTF_BODYFALL_FACEDOWN = 2304389964;
        public const uint SND_MOT_PL_MTF_BODYFALL_HIPDOWN = 2936992790;
        public const uint SND_MOT_PL_MTF_BODYFALL_KNEEDOWN = 424293650;
        public const uint SND_MOT_PL_MTF_WALK_L = 1917428058;
        public const uint SND_MOT_PL_MTF_WALK_R = 2098012695;
        public const uint SND_MOT_PL_MTF_RUN = 1638457036;
        public const uint SND_MOT_PL_MTF_STEP = 3643664148;
        public const uint SND_MOT_PL0000_MTF_CRAWL = 248531083;
        /// <summary>
        /// Using this constant still compiles, with an obsolete warning rather than an error;
        /// WALK_L and WALK_R above are not marked this way.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_PL_MTF_WALK = 228392049;
    }
}
