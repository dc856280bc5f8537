/*
 * Lists uint trigger IDs for EM3400 SE sounds. Thirteen generic SND_MOT_EM IDs are marked
 * Obsolete, so they still compile but raise a warning wherever they are used. Fourteen active IDs
 * follow: EM3400 CROSS_LEG variants and SND_AUTO_EM cloth-movement IDs. The class runs no code.
 */
namespace app.wwise
{
    /// <summary>
    /// Because the members are const, each value is copied into the code that uses it at compile
    /// time, so a changed value takes effect only once that code is recompiled.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_EM3400_SE : TRIGGER_BASE
    {
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_WHOOSH_FLYING = 758067865u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_WHOOSH_SCRUB_CLOTH = 574092518u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_L = 4292374704u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_R = 3265406483u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_WHOOSH_SWING_LEG_L = 4129141249u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_WHOOSH_SWING_LEG_R = 460388803u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_MVMT_CLOTH_DODGE = 242364298u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_MVMT_HAND_CATCH = 1250037231u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_MVMT_BODY_GRAB_L = 3557825581u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_MVMT_BODY_GRAB_R = 195485060u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_MVMT_BODY_SQUEEZE = 1991124902u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_SOUND_STOP = 3177711200u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EM_SE_SOUND_START = 780671150u ; 
        /// <summary>
        /// The values do not follow the 01 to 05 suffix: 01 is 1054048876 and 02 is 391959898. A
        /// variant must therefore be chosen by its name and cannot be reached by offsetting from
        /// another ID.
        /// </summary>
        public const uint SND_MOT_EM3400_SE_MVMT_CLOTH_CROSS_LEG_01 = 1054048876u ; 
        public const uint SND_MOT_EM3400_SE_MVMT_CLOTH_CROSS_LEG_02 = 391959898u ; 
        /// <summary>
        /// Values such as 2817938740 exceed int.MaxValue (2147483647), so these IDs fit only a
        /// uint. A constant cast to int would be rejected at compile time unless it is written as
        /// unchecked.
        /// </summary>
        public const uint SND_MOT_EM3400_SE_MVMT_CLOTH_CROSS_LEG_03 = 2817938740u ; 
        public const uint SND_MOT_EM3400_SE_MVMT_CLOTH_CROSS_LEG_04 = 3124805127u ; 
        public const uint SND_MOT_EM3400_SE_MVMT_CLOTH_CROSS_LEG_05 = 1820556331u ; 
        /// <summary>
        /// The SND_AUTO_EM names carry no EM3400 number, unlike the SND_MOT_EM3400 lines above
        /// them.
        /// </summary>
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 3542504560u ; 
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG = 576503695u ; 
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE = 682448458u ; 
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM = 4022135067u ; 
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 463657955u ; 
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM = 1518830334u ; 
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 1891297830u ; 
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD = 1293716172u ; 
        public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 202876877u ; 

    }

}
