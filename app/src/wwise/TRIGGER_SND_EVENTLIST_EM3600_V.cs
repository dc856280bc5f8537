/*
 * Declares named uint trigger IDs for EM3600 V events as compile-time constants in a class derived
 * from TRIGGER_BASE, including several names that have a STOP or END counterpart. There are no
 * methods, no state and no required call order. Each const is inlined into the code that reads it,
 * so changing a value needs callers rebuilt.
 */
namespace app.wwise {
    // app.wwise.TRIGGER_SND_EVENTLIST_EM3600_V

    using System;



    internal class TRIGGER_SND_EVENTLIST_EM3600_V : TRIGGER_BASE {

        /// <summary>
        /// SND_DF_EM_V_DMG (3553802942) is a different ID from the obsolete SND_DF_EM_DMG at the
        /// bottom of this class (3123814198).
        /// </summary>
        public const uint SND_DF_EM_V_DMG = 3553802942u;

        /// <summary>
        /// GENERATE_EGG and its SND_DF_STOP_ counterpart below hold unrelated values (1820568686
        /// and 1616607069), so the STOP ID cannot be derived from the start ID.
        /// </summary>
        public const uint SND_DF_EM3600_V_GENERATE_EGG = 1820568686u;

        public const uint SND_DF_STOP_EM3600_V_GENERATE_EGG = 1616607069u;

        public const uint SND_MOT_EM3600_V_ATTACK_A = 1261667983u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_MISS = 4042983296u;

        public const uint SND_MOT_EM3600_V_LANDING_SMALL = 2072348972u;

        public const uint SND_MOT_EM3600_V_PRE_SWING_A = 1510186192u;

        public const uint SND_MOT_EM3600_V_PRE_SWING_B = 2973015887u;

        public const uint SND_MOT_EM3600_V_REGRASP = 313327075u;

        public const uint SND_MOT_EM3600_V_RELEASE_SMALL = 611713717u;

        public const uint SND_MOT_EM3600_V_THROW = 1227255531u;

        public const uint SND_MOT_EM3600_V_ATTACK_B = 3284235923u;

        public const uint SND_MOT_EM3600_V_ATTACK_C = 469189813u;

        public const uint SND_MOT_EM3600_V_CATCH = 2470984776u;

        public const uint SND_MOT_EM3600_V_PRE_SWING_C = 2032476718u;

        public const uint SND_MOT_EM3600_V_STANDUP = 103353281u;

        public const uint SND_MOT_EM3600_V_ACT_STOP = 950297412u;

        public const uint SND_MOT_EM3600_V_ATTACK_D = 2855593152u;

        public const uint SND_MOT_EM3600_V_CELL_GRAPPLE_A = 3959873068u;

        public const uint SND_MOT_EM3600_V_CELL_GRAPPLE_B = 1312583982u;

        public const uint SND_MOT_EM3600_V_REGRASP_B = 2742538193u;

        public const uint SND_MOT_EM3600_V_SIGN = 1801708325u;

        /// <summary>
        /// This is named as the counterpart of SND_MOT_EM3600_V_SIGN. Like
        /// SND_MOT_STOP_EM3600_V_GRAPPLE and SND_MOT_STOP_EM3600_V_BREATH_GRAPPLE, it is its own
        /// ID, with a value unrelated to that of the start name.
        /// </summary>
        public const uint SND_MOT_STOP_EM3600_V_SIGN = 312262321u;

        /// <summary>
        /// BREATH and BREATH_END are two distinct IDs (2423816517 and 3002442611); this pair marks
        /// its counterpart with an END suffix instead of a STOP_ prefix.
        /// </summary>
        public const uint SND_DF_EM_V_BREATH = 2423816517u;

        public const uint SND_DF_EM_V_BREATH_END = 3002442611u;

        public const uint SND_MOT_EM3600_V_MENACE_A = 3172360028u;

        public const uint SND_MOT_EM3600_V_MENACE_B = 1066886400u;

        public const uint SND_MOT_EM3600_V_MENACE_C = 745721749u;

        public const uint SND_MOT_EM3600_V_MENACE_D = 2230362078u;

        public const uint SND_MOT_EM3600_V_MENACE_E = 3715270214u;

        /// <summary>
        /// The MOUNT_GRAPPLE letters are split: A to C are declared here and D to G further down,
        /// after the GRAPPLE entries. The values are unrelated to letter order (A is 684942343, B
        /// is 3062813080), so a letter cannot be turned into an ID arithmetically.
        /// </summary>
        public const uint SND_MOT_EM3600_V_MOUNT_GRAPPLE_A = 684942343u;

        public const uint SND_MOT_EM3600_V_MOUNT_GRAPPLE_B = 3062813080u;

        public const uint SND_MOT_EM3600_V_MOUNT_GRAPPLE_C = 1201061900u;

        public const uint SND_MOT_EM3600_V_GRAPPLE = 2532140654u;

        public const uint SND_MOT_STOP_EM3600_V_GRAPPLE = 1807356253u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_A = 706675741u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_B = 518379201u;

        public const uint SND_MOT_EM3600_V_MOUNT_GRAPPLE_D = 916812313u;

        public const uint SND_MOT_EM3600_V_MOUNT_GRAPPLE_E = 946579309u;

        public const uint SND_MOT_EM3600_V_MOUNT_GRAPPLE_F = 2351439758u;

        public const uint SND_MOT_EM3600_V_MOUNT_GRAPPLE_G = 1900614459u;

        public const uint SND_MOT_EM3600_V_BITE_A = 1410637765u;

        public const uint SND_MOT_EM3600_V_DMG_S = 4092102703u;

        public const uint SND_MOT_EM3600_V_MODE_CHANGE = 1782126778u;

        public const uint SND_MOT_EM3600_V_DMG_L = 374510277u;

        public const uint SND_MOT_EM3600_V_JUMP_EFFORT = 342725310u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_CELL_TEAR = 1314520963u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_CHOKE_LIFT_UP = 3267900231u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_FLOOR_EAT = 3960353931u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_MOUNT_4LEG_END = 3951957252u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_MOUNT_4LEG_START = 2494618286u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_MOUNT_START = 2696121447u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_WINDOW_EAT_01 = 2582016782u;

        public const uint SND_MOT_EM3600_V_GRAPPLE_WINDOW_EAT_02 = 2327222482u;

        public const uint SND_MOT_EM3600_V_LAUGH = 2359119952u;

        public const uint SND_MOT_EM3600_V_LAUGH_SHORT = 2452138800u;

        public const uint SND_MOT_EM3600_V_IRRITATE = 3377415471u;

        public const uint SND_MOT_EM3600_V_PRE_BITE = 335495027u;

        public const uint SND_MOT_EM3600_V_SMALL_ACTION = 3515246563u;

        public const uint SND_MOT_EM3600_V_BIG_ACTION = 2991156739u;

        public const uint SND_MOT_EM3600_V_SMALL_JUMP = 1156817291u;

        public const uint SND_MOT_EM3600_V_APPEAR = 1178764503u;

        public const uint SND_MOT_EM3600_V_BREATH_GRAPPLE = 4263729121u;

        public const uint SND_MOT_STOP_EM3600_V_BREATH_GRAPPLE = 204538958u;

        /// <summary>
        /// This constant is obsolete here but has the same value, 3123814198, as the non-obsolete
        /// SND_DF_EM_DMG in TRIGGER_SND_EVENTLIST_EM4000_DMG. The Obsolete attribute's second
        /// argument is false, so references compile with only a warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_DF_EM_DMG = 3123814198u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_DF_EM3600_V_RUN_AWAY = 1563771032u;
    }
}
