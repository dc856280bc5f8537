/*
 * Declares a table of named uint constants for chapter 1 ambient and environment sounds, several
 * of them tagged as events; the class adds no methods or fields of its own beyond these. Because
 * they are const, a value is copied into the code that reads it when that code is compiled, and
 * the internal class limits those readers to code granted internal access. Live entries come
 * first, many named in start and STOP pairs that hold unrelated numbers; the tail holds entries
 * marked Obsolete, which still compile but warn. Declaration order has no effect on any value.
 */
namespace app
{
  namespace wwise
  {
    /// <summary>
    /// The members are const and therefore static, so they are read as
    /// TRIGGER_SND_EVENTLIST_ENV_CHAPTER1.NAME without creating an instance. Deriving from
    /// TRIGGER_BASE cannot change these numbers, and if a base class declared a member with one of
    /// these names, the one here would hide it with a compiler warning.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_ENV_CHAPTER1 : TRIGGER_BASE
    {
      /// <summary>
      /// Editing a number here reaches callers only after they are recompiled, because the literal
      /// is baked into them; code built separately against an older copy keeps the old number.
      /// </summary>
      public const uint SND_CLIP_S0110_LIGHTING = 1576319012; // Type: EVENT

      // 環境音（ループ）
      public const uint SND_COL_ENV_AMB_BASE_BASEMENT_LP = 4056579134; // Type: EVENT
      /// <summary>
      /// The trailing Type: EVENT remark is only a comment, and the declared type is uint in both
      /// tagged and untagged entries. The compiler does not reject two constants that hold the same
      /// number, so a new entry has to be checked against the existing values by hand.
      /// </summary>
      public const uint SND_COL_ENV_AMB_BASE_OPEN_SPACE_LP = 1568242488; // Type: EVENT
      public const uint SND_COL_ENV_AMB_INNER_SPACE_LP = 3934183910; // Type: EVENT
      public const uint SND_COL_ENV_AMB_KITCHEN_LP = 1518995924; // Type: EVENT
      public const uint SND_COL_ENV_GLASS_WIND_A_LP = 3849533954; // Type: EVENT
      public const uint SND_COL_ENV_INSECT_CLICKS_A = 3860675973; // Type: EVENT
      public const uint SND_COL_ENV_INSECT_CLICKS_B_LP = 728528468; // Type: EVENT
      public const uint SND_COL_ENV_INSECT_CLICKS_C_LP = 3229915119; // Type: EVENT
      public const uint SND_COL_ENV_INSECT_CLICKS_D_LP = 2788504270; // Type: EVENT
      public const uint SND_COL_ENV_METAL_CREAKS_A_LP = 2944782931; // Type: EVENT
      public const uint SND_COL_ENV_METAL_CREAKS_B_LP = 3788207359; // Type: EVENT
      public const uint SND_COL_ENV_METAL_CREAKS_C_LP = 402792912; // Type: EVENT
      public const uint SND_COL_ENV_METAL_CREAKS_D_LP = 1545058371; // Type: EVENT
      public const uint SND_COL_ENV_SHACK_WIND_A_LP = 1197359112; // Type: EVENT
      public const uint SND_COL_ENV_SHACK_WIND_B_LP = 1399894299; // Type: EVENT
      public const uint SND_COL_ENV_SNAKE_HISSES_LP = 2858173089; // Type: EVENT
      public const uint SND_COL_ENV_WIND_INTERIOR_WITH_HEAVY_RATTLE = 1864874002; // Type: EVENT
      public const uint SND_AUTO_WINDOW_SLAP_WITH_WIND = 2597984046; // Type: EVENT
      public const uint SND_COL_ENV_WOOD_CREAK_A_LP = 3073885720; // Type: EVENT
      public const uint SND_COL_ENV_WOOD_CREAK_B_LP = 2798572375; // Type: EVENT
      public const uint SND_AUTO_WOOD_CREAK_C_LP = 2015000308; // Type: EVENT
      public const uint SND_COL_ENV_WOOD_CREAK_D_LP = 3409328038; // Type: EVENT
      public const uint SND_COL_ENV_WOOD_CREAK_E_LP = 2909079111; // Type: EVENT

      /// <summary>
      /// This name, its STOP counterpart SND_COL_STOP_ENV_POS_WATER_DROP_02_LP (3747235317) and the
      /// obsolete SND_COL_ENV_WATER_DROP_02_LP (2744468802) are three distinct numbers, so swapping
      /// one name for another in a caller changes the value it receives.
      /// </summary>
      public const uint SND_COL_ENV_POS_WATER_DROP_02_LP = 3983202933; // Type: EVENT
      public const uint SND_AUTO_S0110_CRACK_GLASS = 738983906; // Type: EVENT
      public const uint SND_AUTO_S0110_HIT_METAL_01 = 2340755276; // Type: EVENT
      public const uint SND_COL_ENV_DROP_BLOOD_LP = 3757576464; // Type: EVENT
      public const uint SND_COL_ENV_HOWLING_WIND_A_LP = 3893784549; // Type: EVENT
      public const uint SND_COL_ENV_HOWLING_WIND_B_LP = 3507744935; // Type: EVENT
      public const uint SND_AUTO_S0110_TANK_DRAIN_PIPE_GURGLE_01 = 1295684208; // Type: EVENT
      public const uint SND_AUTO_S0110_TIRE_DROP_01 = 1510566039; // Type: EVENT
      public const uint SND_COL_ENV_TOTAN_RATTLE_A_LP = 212703301; // Type: EVENT
      public const uint SND_COL_ENV_TOTAN_RATTLE_B_LP = 2512246429; // Type: EVENT
      public const uint SND_COL_ENV_WATER_LAPS_LP = 958334841; // Type: EVENT
      public const uint SND_COL_ENV_WIND_AGAINST_LP = 1608638664; // Type: EVENT
      public const uint SND_COL_ENV_MED_WIND_BLOWING = 43526427; // Type: EVENT
      public const uint SND_COL_ENV_RAIN_INDOOR_A_LP = 1166078276; // Type: EVENT
      /// <summary>
      /// 4287426641 is above int.MaxValue (2147483647), so this value fits only as uint. A constant
      /// cast to int is rejected at compile time unless written unchecked, and then it becomes
      /// 4287426641 − 4294967296 = −7540655.
      /// </summary>
      public const uint SND_COL_ENV_RAIN_INDOOR_B_LP = 4287426641; // Type: EVENT
      public const uint SND_COL_ENV_RAIN_INDOOR_C_LP = 1101831882; // Type: EVENT
      public const uint SND_COL_ENV_THUNDER_STRIKING = 2256344823; // Type: EVENT
      public const uint SND_COL_ENV_WIND_BARN_LP = 2520835939; // Type: EVENT
      public const uint SND_COL_ENV_WIND_INTERIOR_WHISTLES_AND_HEAVY_RATTLES_LP = 2294330927; // Type: EVENT



      /// <summary>
      /// The L and S entries are separate IDs. The obsolete SND_AUTO_SM0114_FLAPPING_CURTAIN_L
      /// holds 133514153, not this 133015038, so moving a caller to the live name changes the
      /// number it uses.
      /// </summary>
      public const uint SND_COL_ENV_SM0114_FLAPPING_CURTAIN_L = 133015038; // Type: EVENT
      public const uint SND_COL_ENV_SM0114_FLAPPING_CURTAIN_S = 1563587695; // Type: EVENT



      // SDレベル専用
      public const uint SND_ZONE_ENV_AMB_FOREST_LP = 661878226; // Type: EVENT

      /// <summary>
      /// This live ZONE name holds 114609744, while the obsolete SND_COL_ENV_AMB_FOREST_DARK_LP
      /// holds 3689658591. Code still using the old name compiles with a warning and keeps getting
      /// the old number.
      /// </summary>
      public const uint SND_ZONE_ENV_AMB_FOREST_DARK_LP = 114609744; // Type: EVENT
      public const uint SND_COL_ENV_AMB_FOREST_END_LP = 3526938273; // Type: EVENT
      public const uint SND_ZONE_ENV_FOREST_WIND_LP = 1466181474; // Type: EVENT
      public const uint SND_COL_ENV_POS_FOREST_WIND2_LP = 1944409660; // Type: EVENT

      /// <summary>
      /// From here on the entries carry no Type: EVENT remark, but their declaration has the same
      /// form, so nothing in the code sets them apart from the tagged ones.
      /// </summary>
      public const uint SND_COL_ENV_AMB_BASE_INDOOR_STORM_LP = 2655973261;
      public const uint SND_COL_ENV_RAIN_INDOOR_D_LP = 4019485233;
      public const uint SND_COL_ENV_RAIN_INDOOR_A_SMALL_LP = 749454994;
      public const uint SND_COL_ENV_RAIN_INDOOR_B_SMALL_LP = 334790303;
      public const uint SND_COL_ENV_AMB_BASE_INWATER = 2868038959;
      public const uint SND_COL_STOP_ENV_FOREST_WIND_LP = 2961918759;
      public const uint SND_COL_ENV_AMB_BASE_INDOOR_STORM_STRONG_LP = 2979461238;
      /// <summary>
      /// Start and STOP names are independent constants with no arithmetic link, for example
      /// 3101956747 and 4132484099 here. Deleting or renumbering one leaves its partner untouched,
      /// so a pair has to be edited together by hand.
      /// </summary>
      public const uint SND_COL_ENV_POS_LAKE = 3101956747;
      public const uint SND_COL_STOP_ENV_POS_LAKE = 4132484099;
      public const uint SND_COL_ENV_TANK_DRAIN_PIPE_GURGLE = 707869246;
      public const uint SND_COL_ENV_POS_TOILET_PIPE_CH1 = 1243341275;
      public const uint SND_COL_STOP_ENV_POS_TOILET_PIPE_CH1 = 23109030;
      public const uint SND_COL_ENV_AMB_OPEN_SPACE_WIND_LP = 1196697745;
      public const uint SND_COL_STOP_ENV_AMB_OPEN_SPACE_WIND_LP = 3950349159;
      public const uint SND_COL_ENV_POS_FENCE_SWAY = 3882544140;
      public const uint SND_COL_STOP_ENV_POS_FENCE_SWAY = 243561771;
      public const uint SND_COL_ENV_AMB_INSECT_BASE_LP = 168127737;
      public const uint SND_COL_STOP_ENV_AMB_INSECT_BASE_LP = 449354115;
      public const uint SND_COL_ENV_SE_INSECT_E = 2781907353;
      public const uint SND_COL_STOP_ENV_SE_INSECT_E = 2251472530;
      public const uint SND_COL_ENV_SE_INSECT_F = 3704722525;
      public const uint SND_COL_STOP_ENV_SE_INSECT_F = 1351623353;
      public const uint SND_COL_ENV_SE_INSECT_G = 3863082181;
      public const uint SND_COL_STOP_ENV_SE_INSECT_G = 413105864;
      public const uint SND_COL_ENV_POS_UNDER_METAL_CREAK_A = 3873964259;
      public const uint SND_COL_STOP_ENV_POS_UNDER_METAL_CREAK_A = 3596882802;
      public const uint SND_COL_ENV_POS_UNDER_METAL_CREAK_B = 1917275111;
      public const uint SND_COL_STOP_ENV_POS_UNDER_METAL_CREAK_B = 557421715;
      public const uint SND_COL_ENV_POS_UNDER_METAL_CREAK_C = 4292820510;
      public const uint SND_COL_STOP_ENV_POS_UNDER_METAL_CREAK_C = 2704002816;
      public const uint SND_COL_ENV_POS_UNDER_METAL_CREAK_D = 4283785595;
      public const uint SND_COL_STOP_ENV_POS_UNDER_METAL_CREAK_D = 2905306741;
      /// <summary>
      /// Like SND_COL_ENV_AMB_BASE_INWATER, this entry has no STOP-named partner in the class, so
      /// looking up a stop ID by name finds nothing for it here.
      /// </summary>
      public const uint SND_COL_ENV_AMB_INNER_B1I = 154885662;
      public const uint SND_COL_ENV_POS_OPEN_SPACE_WIND_LP = 3017292815;
      public const uint SND_COL_STOP_ENV_POS_OPEN_SPACE_WIND_LP = 3226796898;
      public const uint SND_COL_ENV_AMB_FOREST_DARK_LOW_LP = 3609906258;
      public const uint SND_COL_STOP_ENV_AMB_FOREST_DARK_LOW_LP = 1190903466;
      public const uint SND_COL_ENV_POS_WOOD_CREAK_A_LP = 3267716152;
      public const uint SND_COL_STOP_ENV_POS_WOOD_CREAK_A_LP = 2697287628;
      public const uint SND_COL_ENV_POS_WOOD_CREAK_E_LP = 1046267427;
      public const uint SND_COL_STOP_ENV_POS_WOOD_CREAK_E_LP = 1291608950;
      public const uint SND_COL_ENV_POS_WINDOW_SWAY_CH1 = 613985881;
      public const uint SND_COL_STOP_ENV_POS_WINDOW_SWAY_CH1 = 2736070744;
      public const uint SND_COL_ENV_POS_WINDOW_SWAY_LOW_CH1 = 203251818;
      public const uint SND_COL_STOP_ENV_POS_WINDOW_SWAY_LOW_CH1 = 1855610166;
      public const uint SND_COL_ENV_POS_WINDOW_SWAY_SMALL_CH1 = 844903135;
      public const uint SND_COL_STOP_ENV_POS_WINDOW_SWAY_SMALL_CH1 = 1548167519;
      public const uint SND_COL_ENV_SE_DRAFT_WIND_A_CH1 = 1340070748;
      public const uint SND_COL_STOP_ENV_SE_DRAFT_WIND_A_CH1 = 1752036672;
      public const uint SND_COL_ENV_SE_DRAFT_WIND_B_CH1 = 1447830804;
      public const uint SND_COL_STOP_ENV_SE_DRAFT_WIND_B_CH1 = 3017027011;
      public const uint SND_COL_ENV_AMB_LAYER_WIND_NEAR_EAR = 1909036594;
      public const uint SND_COL_STOP_ENV_AMB_LAYER_WIND_NEAR_EAR = 459762028;
      public const uint SND_COL_ENV_POS_FOREST_LEAF_A = 3291155248;
      public const uint SND_COL_STOP_ENV_POS_FOREST_LEAF_A = 3369254474;
      public const uint SND_COL_ENV_POS_FOREST_LEAF_B = 1726157431;
      public const uint SND_COL_STOP_ENV_POS_FOREST_LEAF_B = 4150881843;
      public const uint SND_COL_ENV_POS_FOREST_LEAF_C = 3334924023;
      public const uint SND_COL_STOP_ENV_POS_FOREST_LEAF_C = 296325464;
      public const uint SND_COL_ENV_POS_FOREST_LEAF_D = 2078499040;
      public const uint SND_COL_STOP_ENV_POS_FOREST_LEAF_D = 1214899931;
      public const uint SND_COL_ENV_POS_FLY_INDOOR = 1835410142;
      public const uint SND_COL_STOP_ENV_POS_FLY_INDOOR = 2672952559;
      /// <summary>
      /// Pairs are matched by name, not by position. Here the two start entries come first,
      /// followed by their two STOP entries in the same order.
      /// </summary>
      public const uint SND_COL_ENV_POS_UNDER_WATER_DROP = 558640576;
      public const uint SND_COL_ENV_POS_UNDER_WATER_DROP_BIG = 1148425863;
      public const uint SND_COL_STOP_ENV_POS_UNDER_WATER_DROP = 2007581811;
      public const uint SND_COL_STOP_ENV_POS_UNDER_WATER_DROP_BIG = 2765521172;
      public const uint SND_COL_ENV_POS_UNDER_WATER_DROP_2 = 4257103482;
      public const uint SND_COL_STOP_ENV_POS_UNDER_WATER_DROP_2 = 314295812;
      public const uint SND_COL_STOP_ENV_POS_WATER_DROP_02_LP = 3747235317;
      public const uint SND_COL_ENV_POS_FENCE_SWAY_B_LP = 803000579;
      public const uint SND_COL_STOP_ENV_POS_FENCE_SWAY_B_LP = 2157401837;
      public const uint SND_COL_ENV_POS_FENCE_SWAY_C_LP = 3062746732;
      public const uint SND_COL_STOP_ENV_POS_FENCE_SWAY_C_LP = 1666882480;
      public const uint SND_COL_ENV_POS_OUTDOOR_HOUSE_A = 1706417614;
      public const uint SND_COL_STOP_ENV_POS_OUTDOOR_HOUSE_A = 659321289;
      public const uint SND_COL_ENV_POS_OUTDOOR_HOUSE_B = 894151094;
      public const uint SND_COL_STOP_ENV_POS_OUTDOOR_HOUSE_B = 3992723971;
      public const uint SND_COL_ENV_POS_OUTDOOR_HOUSE_C = 1548034475;
      public const uint SND_COL_STOP_ENV_POS_OUTDOOR_HOUSE_C = 1231052713;
      public const uint SND_COL_ENV_POS_OUTDOOR_TOTAN_A = 3140253050;
      public const uint SND_COL_STOP_ENV_POS_OUTDOOR_TOTAN_A = 146324698;
      public const uint SND_COL_ENV_POS_OUTDOOR_TOTAN_B = 3943650825;
      public const uint SND_COL_STOP_ENV_POS_OUTDOOR_TOTAN_B = 1412939996;
      public const uint SND_COL_ENV_POS_OUTDOOR_TOTAN_C = 3469042317;
      public const uint SND_COL_STOP_ENV_POS_OUTDOOR_TOTAN_C = 1235962917;
      public const uint SND_COL_ENV_POS_FOREST_LEAF_E = 57860328;
      public const uint SND_COL_STOP_ENV_POS_FOREST_LEAF_E = 2894149025;
      public const uint SND_COL_ENV_POS_INDOOR_BLIND_SWAY = 2115023253;
      public const uint SND_COL_STOP_ENV_POS_INDOOR_BLIND_SWAY = 2790792436;
      public const uint SND_COL_ENV_POS_FOREST_WOOD_BREAK_LP = 4186275750;
      public const uint SND_COL_STOP_ENV_POS_FOREST_WOOD_BREAK_LP = 2972385937;
      public const uint SND_COL_ENV_POS_MAGGOT = 369433391;
      public const uint SND_COL_STOP_ENV_POS_MAGGOT = 2093087416;
      public const uint SND_COL_ENV_AMB_C1_OUTDOOR_BASE = 1821188398;
      public const uint SND_COL_STOP_ENV_AMB_C1_OUTDOOR_BASE = 3155520136;
      public const uint SND_COL_ENV_SE_C1_INSECT_NIGHT_A = 1473321108;
      public const uint SND_COL_STOP_ENV_SE_C1_INSECT_NIGHT_A = 3539369531;
      public const uint SND_COL_ENV_SE_C1_INSECT_NIGHT_B = 4002556766;
      public const uint SND_COL_STOP_ENV_SE_C1_INSECT_NIGHT_B = 4206440310;
      public const uint SND_COL_ENV_SE_C1_INSECT_NIGHT_C = 991085099;
      public const uint SND_COL_STOP_ENV_SE_C1_INSECT_NIGHT_C = 3931803504;
      public const uint SND_COL_ENV_POS_C1_UNDERGROUND_DRAFT_WIND = 688900382;
      public const uint SND_COL_STOP_ENV_POS_C1_UNDERGROUND_DRAFT_WIND = 3447455257;
      public const uint SND_COL_ENV_POS_WOOD_CREAK_B_LP = 508770782;
      public const uint SND_COL_STOP_ENV_POS_WOOD_CREAK_B_LP = 2654902570;
      public const uint SND_COL_ENV_POS_WOOD_CREAK_C_LP = 1774488027;
      public const uint SND_COL_STOP_ENV_POS_WOOD_CREAK_C_LP = 1191309167;
      public const uint SND_COL_ENV_POS_WOOD_CREAK_D_LP = 3532333286;
      public const uint SND_COL_STOP_ENV_POS_WOOD_CREAK_D_LP = 1008873382;
      /// <summary>
      /// No STOP-named entry for this name appears in the class, and the obsolete
      /// SND_AUTO_WINDMILL_WIND_LP holds a different number, 3122242083.
      /// </summary>
      public const uint SND_COL_ENV_WINDMILL_WIND_LP = 382612808;
      public const uint SND_COL_ENV_C1_WOOD_CREAK_RAP_LP = 2878215190;
      public const uint SND_COL_STOP_ENV_C1_WOOD_CREAK_RAP_LP = 1860304132;
      public const uint SND_COL_ENV_AMB_C1_INDOOR_ROOM_SILENT_C = 3134960348;
      public const uint SND_COL_STOP_ENV_AMB_C1_INDOOR_ROOM_SILENT_C = 4239450855;

      /// <summary>
      /// Obsolete is given only a message, so a reference produces a compiler warning rather than
      /// an error, and the constant's number is still baked into the caller. Deleting the constant
      /// later turns each remaining reference into a build error, which is how leftover uses can be
      /// found.
      /// </summary>
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_POS_UNDER_WATER_DROP_WATER_A = 3678585523;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_POS_UNDER_WATER_DROP_SINGLE = 4104302711;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_RATTLES_WOOD_WINDOW = 3032685168;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_POS_UNDER_WATER_DROP_SINGLE_A = 3580225209;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_POS_UNDER_WATER_DROP_WATER_B = 2098878474;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_POS_UNDER_WATER_DROP_WATER_C = 2724347473;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_WATER_DROP_02_LP = 2744468802; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_ENV_POS_UNDER_WATER_DROP = 2909782665;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_ENV_POS_UNDER_WATER_DROP_BIG = 4247974034;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_FSM_ENV_THUNDER_STRIKING_2 = 816440546; // Type: EVENT
      /// <summary>
      /// The live SND_ZONE_ENV_AMB_FOREST_LP (661878226) and this obsolete COL name hold different
      /// numbers. For the forest end loop the pattern is reversed: SND_COL_ENV_AMB_FOREST_END_LP is
      /// live at 3526938273, while SND_ZONE_ENV_AMB_FOREST_END_LP is obsolete at 865383704.
      /// </summary>
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_AMB_FOREST_LP = 2448204830;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_ZONE_ENV_AMB_FOREST_END_LP = 865383704;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_AMB_FOREST_DARK_LP = 3689658591;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_POS_FOREST_WIND_LP = 1774141438;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_COL_ENV_FOREST_CROW_NEAR_LP = 800436025;

      /// <summary>
      /// The SND_AUTO names in this block share wording with the live SND_COL_ENV names near the
      /// top but hold other numbers, for example 2504513287 here against 4056579134 for
      /// SND_COL_ENV_AMB_BASE_BASEMENT_LP. A search has to use the exact spelling as it stands.
      /// </summary>
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_AMB_BASE_BASEMENT_LP = 2504513287;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_AMB_BASE_OPEN_SPEACE_LP = 1218239767;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_AMB_INNER_SPEACE_LP = 3561191402;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_AMB_KITCHEN_LP = 2113872781;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_GLASS_WIND_A_LP = 501498023; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_INSECT_CLICKS_A = 4221103034;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_INSECT_CLICKS_B_LP = 1992233352;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_INSECT_CLICKS_C_LP = 3184710885;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_INSECT_CLICKS_D_LP = 3478490001;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_METAL_CREAKS_A_LP = 1288895392;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_METAL_CREAKS_B_LP = 3047168608;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_METAL_CREAKS_C_LP = 3498372306;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_METAL_CREAKS_D_LP = 4171366149;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_SHACK_WIND_A_LP = 3074345374;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_SHACK_WIND_B = 306173408;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_SNAKE_HISSES_LP = 1814429767;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_WIND_INTERIOR_WITH_HEAVY_RATTLE = 4006588770; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_WINDMILL_WIND_LP = 3122242083;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_WOOD_CREAK_A_LP = 2092020096;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_WOOD_CREAK_B_LP = 3251661751;
      /// <summary>
      /// Between the B and D entries there is no obsolete C variant. SND_AUTO_WOOD_CREAK_C_LP
      /// (2015000308) sits in the live list, so references to it raise no warning.
      /// </summary>
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_WOOD_CREAK_D_LP = 1339890856;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_WOOD_CREAK_E_LP = 2337767381;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_WATER_DROP_02_LP = 567173987; // Type: EVENT
      /// <summary>
      /// The S0110 entries here share wording with live COL names but not their numbers, for
      /// example 2798676524 here against 3757576464 for SND_COL_ENV_DROP_BLOOD_LP.
      /// </summary>
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_DROP_BLOOD_LP = 2798676524;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_HOWLING_WIND_A_LP = 1804423347;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_HOWLING_WIND_B_LP = 1975007354;
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_RATTLES_WOOD_WINDOW_01 = 2724615887; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_TOTAN_RATTLE_A_01 = 3176704147; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_TOTAN_RATTLE_B_01 = 3093969365; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_WATER_LAPS_LP = 1868493864; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_WIND_AGAINST_LP = 1905109027; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_MED_WIND_BLOWING_01 = 1140067523; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_RAIN_INDOOR_A_LP = 1477416154; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_RAIN_INDOOR_B_LP = 3511984423; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_RAIN_INDOOR_C_LP = 3378192402; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_THUNDER_STRIKING_01 = 174307680; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_WIND_BARN_LP = 2634734870; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_S0110_WIND_INTERIOR_WHISTLES_AND_HEAVY_RATTLES_01 = 305110911; // Type: EVENT
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_SM0114_FLAPPING_CURTAIN_L = 133514153; // Type: EVENT
      /// <summary>
      /// The obsolete block ends here. A new obsolete entry could go anywhere in the class, because
      /// its position affects neither its value nor the warning.
      /// </summary>
      [System.Obsolete("この Trigger ID は削除予定です")] public const uint SND_AUTO_SM0114_FLAPPING_CURTAIN_S = 77068017; // Type: EVENT

    }
  }
}
