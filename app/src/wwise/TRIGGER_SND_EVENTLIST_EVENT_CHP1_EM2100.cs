/*
 * Lists this group's trigger IDs as uint compile-time constants on a TRIGGER_BASE subclass, with
 * no logic; System is imported for ObsoleteAttribute. The first eighteen entries are active, and
 * every entry after them carries Obsolete, so each reference to one compiles with warning CS0618
 * but still yields its value. Because const values are copied into calling code, removing an
 * obsolete one is the step that breaks callers. Changing any value needs those callers rebuilt.
 */
using System;

namespace app.wwise {
    /// <summary>
    /// No access modifier is given, so the class is internal. It holds no instance state; the
    /// constants are read through the type name.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EVENT_CHP1_EM2100 : TRIGGER_BASE
    {
        /// <summary>
        /// Families carry two-digit suffixes (BED_01 to BED_08, TOUCHED_01 to _03), yet the values
        /// are unordered: BED_03 is 1828095266 and BED_04 is 182871477.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_ADD_FS_01 = 716180510u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_ADD_FS_02 = 3262664393u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_BED_01 = 1522299966u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_BED_02 = 1630960855u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_BED_03 = 1828095266u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_BED_04 = 182871477u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_BED_05 = 2320563404u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_BED_06 = 559399846u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_BED_07 = 3463932111u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_BED_08 = 3644717341u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_TOUCHED_01 = 1030232119u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_TOUCHED_02 = 4048759681u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_TOUCHED_03 = 1831367744u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_DOOR_SAFEROOM_01 = 3652067245u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_DOOR_SAFEROOM_02 = 2939809464u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_SOFA_01 = 1643853854u;
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_SOFA_02 = 3357099985u;
        /// <summary>
        /// UNKNOWN_SOUND is the last active entry. The attribute applies only to the member it
        /// precedes, so a plain constant added among the Obsolete ones below stays warning-free.
        /// </summary>
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_UNKNOWN_SOUND = 87682533u;
        /// <summary>
        /// The attribute's message says the ID is slated for deletion. With no second argument it
        /// warns rather than fails, so these entries still build and resolve to their values.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CAUGHT = 1390509167u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_BED_SPRING_01 = 3759297909u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_BED_SPRING_02 = 4127594253u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_BED_SPRING_03 = 3072896814u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_WHOOSH_ATTACK_01 = 580510877u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_WHOOSH_ATTACK_KNIFE = 1237703822u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_WHOOSH_FLYING = 2925453720u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_SWING_CHAINESAW = 2289833297u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_VOMIT = 2014851621u;
        /// <summary>
        /// The CLOTH_L, CLOTH_M and CLOTH_S sets each run _01 to _04, and CLOTH_L_05 sits apart
        /// from its set further down. A lookup must use the full name rather than assume each set
        /// is contiguous.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_L_01 = 1990789057u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_L_02 = 2459713376u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_L_03 = 1196847211u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_L_04 = 2160206951u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_M_01 = 1013908290u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_M_02 = 3617857079u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_M_03 = 228569568u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_M_04 = 2038916531u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_S_01 = 1626965055u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_S_02 = 4161269065u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_S_03 = 1685385491u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_S_04 = 3142501579u;
        /// <summary>
        /// SKIN_L stops at _02 while SKIN_S runs to _06, so the sets do not share a fixed size.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_SKIN_L_01 = 4257861822u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_SKIN_L_02 = 2390152839u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_SKIN_S_01 = 1196384620u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_SKIN_S_02 = 789201241u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_SKIN_S_03 = 4155229345u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_SKIN_S_04 = 233754335u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_SKIN_S_05 = 3246736345u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_SKIN_S_06 = 437801880u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_CLOTH_L_05 = 1448039272u;
        /// <summary>
        /// BED_SPRING_04 to _06 continue the BED_SPRING_01 to _03 set above but sit apart from it.
        /// All six are Obsolete, unlike the active BED_01 to BED_08 set.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_BED_SPRING_04 = 1900514810u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_BED_SPRING_05 = 2931142466u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_EVENT_CHP1_EM2100_SE_MVMT_BED_SPRING_06 = 1040729097u;

    }
}
