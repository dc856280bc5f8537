/*
 * Holds a fixed table of named 32-bit unsigned identifiers and nothing else: one internal class
 * whose only members are public const uint fields, with no methods, mutable fields or instance
 * state. A caller reads a value by its constant name and passes the number on. Because each field
 * is a compile-time constant, its literal is copied into the calling code when that code is built.
 * The upper block holds plain constants. The lower block marks each constant with System.Obsolete,
 * so a reference there still yields the number but compiles with a warning. No call order applies,
 * since the class declares no logic of its own.
 */
namespace app.wwise
{
    /// <summary>
    /// Declared internal, so the effective accessibility of each public constant below is no wider
    /// than this assembly. It derives from TRIGGER_BASE but adds only const fields. These are
    /// static by rule of the language, so reading one needs no instance:
    /// TRIGGER_SND_EVENTLIST_ENV_CHAPTER3.SND_COL_ENV_AMB_OUTDOOR_BASE evaluates to 3341788355 at
    /// compile time. Because const values are copied into referencing code, a changed number only
    /// takes effect in code that is rebuilt after the change.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_ENV_CHAPTER3 : TRIGGER_BASE
    {
        /// <summary>
        /// Values use the uint type and the u suffix, so the range is 0 to 4294967295, and many
        /// entries exceed int.MaxValue (2147483647). Casting such a constant to int as a constant
        /// expression fails to compile unless it is wrapped in unchecked(...). Inside unchecked,
        /// SND_COL_ENV_AMB_OUTDOOR_BASE becomes 3341788355 − 4294967296 = −953178941. Keep these
        /// numbers as uint from end to end. This first entry, 117844028, fits in an int either way.
        /// </summary>
        public const uint SND_COL_ENV_AMB_BASE_INSECT_WALL_OLDHOUSE_LP = 117844028u;
        /// <summary>
        /// The STOP form of this name, SND_COL_STOP_ENV_AMB_OUTDOOR_BASE, exists only in the
        /// obsolete block further down, with the value 784250734. A caller that starts with this
        /// constant and stops with that one compiles with a warning on the stop side only, because
        /// this start constant carries no attribute.
        /// </summary>
        public const uint SND_COL_ENV_AMB_OUTDOOR_BASE = 3341788355u;
        public const uint SND_COL_ENV_AMB_INDOOR_BASE = 3672481133u;
        public const uint SND_COL_ENV_SE_DRAFT_WIND_A = 3516327144u;
        public const uint SND_COL_ENV_AMB_INDOOR_KITCHEN_LP = 506709738u;
        /// <summary>
        /// A STOP-named constant may be declared before its start-named partner, as here and with
        /// the indoor fire pair below. Declaration order has no effect on a const's value or on
        /// name lookup, so entries can be regrouped freely. The numbers themselves must stay the
        /// same for anything that reads them to behave as before.
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_ROOM_SILENT_LP = 1065030407u;
        public const uint SND_COL_ENV_AMB_INDOOR_ROOM_SILENT_LP = 1685685820u;
        public const uint SND_COL_ENV_AMB_INDOOR_BATHROOM_LP = 1849756792u;
        public const uint SND_COL_ENV_POS_TOILET_PIPE = 2821997543u;
        public const uint SND_COL_ENV_POS_WINDOW_SWAY = 199809923u;
        public const uint SND_COL_ENV_SE_WINDOW_SOUD_NIGHT = 209659307u;
        public const uint SND_COL_ENV_POS_OUTDOOR_BASE = 3754478750u;
        public const uint SND_COL_ENV_POS_WINDOW_SWAY_LOW = 3160988783u;
        public const uint SND_COL_ENV_SE_DRAFT_WIND_B = 2838876960u;
        /// <summary>
        /// Names in this class use both the CH3 and the C3 spellings, and the constant name is the
        /// only link a caller has. SND_COL_ENV_AMB_CH3_EERIE (3352567781) here and
        /// SND_COL_ENV_AMB_C3_EERIE_B (1521761819) further down are separate constants with
        /// different values. A reference must match the spelling exactly, or it either fails to
        /// compile or picks up a different number.
        /// </summary>
        public const uint SND_COL_ENV_AMB_CH3_EERIE = 3352567781u;
        public const uint SND_COL_ENV_AMB_CH3_UNDERGROUND = 3162632359u;
        public const uint SND_COL_ENV_AMB_GARAGE = 951390968u;
        public const uint SND_COL_ENV_AMB_OUTDOOR_LAKE_LP = 1365176391u;
        /// <summary>
        /// Eight start constants run from A to H. The STOP forms for A, B, C, D, E, G and H follow
        /// directly and carry no attribute. The STOP form for F, 1839699478, is declared only in
        /// the obsolete block. Code that stops all eight by name therefore compiles with exactly
        /// one warning, from the F reference.
        /// </summary>
        public const uint SND_COL_ENV_C3_5_SE_FIRE_A = 658083756u;
        public const uint SND_COL_ENV_C3_5_SE_FIRE_B = 3515415512u;
        public const uint SND_COL_ENV_C3_5_SE_FIRE_C = 3369351427u;
        public const uint SND_COL_ENV_C3_5_SE_FIRE_D = 3165189780u;
        public const uint SND_COL_ENV_C3_5_SE_FIRE_E = 2049334107u;
        public const uint SND_COL_ENV_C3_5_SE_FIRE_F = 3301014231u;
        public const uint SND_COL_ENV_C3_5_SE_FIRE_G = 3774323681u;
        public const uint SND_COL_ENV_C3_5_SE_FIRE_H = 4081348522u;
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_A = 2195883570u;
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_B = 3826382962u;
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_C = 642591092u;
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_D = 180847845u;
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_E = 1570282887u;
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_G = 1172967239u;
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_H = 3659764720u;
        /// <summary>
        /// Another pair declared stop-first. The STOP value 221267543 and the start value 369547030
        /// are independent literals, and nothing in this class derives one from the other. A stop
        /// identifier therefore cannot be computed from its start identifier and must be looked up
        /// by name.
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_FIRE = 221267543u;
        public const uint SND_COL_ENV_AMB_INDOOR_FIRE = 369547030u;
        public const uint SND_COL_ENV_AMB_BOATHOUSE_BOSS = 3674385089u;
        public const uint SND_COL_STOP_ENV_AMB_BOATHOUSE_BOSS = 3445100159u;
        public const uint SND_COL_ENV_AMB_OUTDOOR_BASE_NO_INSECT = 1075606752u;
        public const uint SND_COL_STOP_ENV_AMB_OUTDOOR_BASE_NO_INSECT = 1962474551u;
        public const uint SND_COL_ENV_AMB_INDOOR_TRAILER_HOUSE = 154158989u;
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_TRAILER_HOUSE = 1172870824u;
        public const uint SND_COL_ENV_C3_5_SE_FIRE_FAR = 1364897499u;
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_FAR = 1021079091u;
        public const uint SND_COL_ENV_POS_LAKE_NEAR_A = 176663613u;
        public const uint SND_COL_ENV_POS_LAKE_NEAR_B = 1820313923u;
        public const uint SND_COL_ENV_AMB_INDOOR_LAKE = 3914702433u;
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_LAKE = 469604076u;
        public const uint SND_COL_ENV_POS_C3_LAKE_FROG = 3875116567u;
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_FROG = 2969595867u;
        public const uint SND_COL_ENV_POS_BRIDGE_CREAK = 798414268u;
        public const uint SND_COL_STOP_ENV_POS_BRIDGE_CREAK = 2717577497u;
        public const uint SND_COL_ENV_POS_WINDOW_RATTLE_A = 800626890u;
        public const uint SND_COL_STOP_ENV_POS_WINDOW_RATTLE_A = 3978745469u;
        public const uint SND_COL_ENV_POS_WINDOW_RATTLE_B = 3331197114u;
        public const uint SND_COL_STOP_ENV_POS_WINDOW_RATTLE_B = 3734282144u;
        public const uint SND_COL_ENV_POS_C3_TOTAN_SWAY_A = 605791506u;
        public const uint SND_COL_STOP_ENV_POS_C3_TOTAN_SWAY_A = 1538169894u;
        public const uint SND_COL_ENV_POS_C3_TOTAN_SWAY_B = 3125658329u;
        public const uint SND_COL_STOP_ENV_POS_C3_TOTAN_SWAY_B = 3826676833u;
        /// <summary>
        /// Values vary widely in size, from 7224703 here and 5690323 further down to 4292960286 for
        /// the D forest-leaf entry. Nothing in this class ties a constant's magnitude to its group
        /// or its neighbours. Code that stores or compares these numbers should not assume ranges,
        /// ordering or contiguity.
        /// </summary>
        public const uint SND_COL_ENV_POS_C3_TOTAN_SWAY_C = 7224703u;
        public const uint SND_COL_STOP_ENV_POS_C3_TOTAN_SWAY_C = 3333427511u;
        public const uint SND_COL_ENV_C3_AMB_LAYER_WIND_NEAR_EAR = 793844246u;
        public const uint SND_COL_STOP_ENV_C3_AMB_LAYER_WIND_NEAR_EAR = 3972036274u;
        public const uint SND_COL_ENV_POS_C3_FOREST_LEAF_A = 580213129u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_LEAF_A = 1067948027u;
        public const uint SND_COL_ENV_POS_C3_FOREST_LEAF_B = 1602999074u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_LEAF_B = 3517539976u;
        public const uint SND_COL_ENV_POS_C3_FOREST_LEAF_C = 2953379113u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_LEAF_C = 3960037587u;
        public const uint SND_COL_ENV_POS_C3_FOREST_LEAF_D = 4292960286u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_LEAF_D = 2562008337u;
        public const uint SND_COL_ENV_POS_C3_FOREST_LEAF_E = 170725445u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_LEAF_E = 2439981491u;
        public const uint SND_COL_ENV_POS_C3_FOREST_WOOD_BREAK_LP = 2015837350u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_WOOD_BREAK_LP = 3888782530u;
        public const uint SND_COL_ENV_LAY_C3_TRAILER_SPRING_LP = 1528435551u;
        public const uint SND_COL_STOP_ENV_LAY_C3_TRAILER_SPRING_LP = 1065634981u;
        public const uint SND_COL_ENV_LAY_C3_INSECT_NIGHT_A = 2665423097u;
        public const uint SND_COL_STOP_ENV_LAY_C3_INSECT_NIGHT_A = 3359779371u;
        public const uint SND_COL_ENV_LAY_C3_INSECT_NIGHT_B = 3581212898u;
        public const uint SND_COL_STOP_ENV_LAY_C3_INSECT_NIGHT_B = 2046010303u;
        public const uint SND_COL_ENV_LAY_C3_INSECT_NIGHT_C = 3512251826u;
        public const uint SND_COL_STOP_ENV_LAY_C3_INSECT_NIGHT_C = 2630978419u;
        public const uint SND_COL_ENV_POS_C3_INSECT_NIGHT_A = 105976707u;
        public const uint SND_COL_STOP_ENV_POS_C3_INSECT_NIGHT_A = 2715395672u;
        public const uint SND_COL_ENV_POS_C3_INSECT_NIGHT_B = 881587576u;
        public const uint SND_COL_STOP_ENV_POS_C3_INSECT_NIGHT_B = 530034898u;
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_HOUSE_A = 335539050u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_HOUSE_A = 2800313618u;
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_HOUSE_B = 2211680687u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_HOUSE_B = 2333853668u;
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_HOUSE_C = 1574366759u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_HOUSE_C = 3570171298u;
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_TOTAN_A = 2695757915u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_TOTAN_A = 757445166u;
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_TOTAN_B = 1505333518u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_TOTAN_B = 1736759389u;
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_TOTAN_C = 2145355739u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_TOTAN_C = 1744820758u;
        public const uint SND_COL_ENV_POS_C3_GARAGE_SHUTTER_SWAY = 3139108080u;
        public const uint SND_COL_STOP_ENV_POS_C3_GARAGE_SHUTTER_SWAY = 3468322590u;
        public const uint SND_COL_ENV_POS_C3_GARAGE_SWAY_A = 2083664209u;
        public const uint SND_COL_STOP_ENV_POS_C3_GARAGE_SWAY_A = 3125426599u;
        public const uint SND_COL_ENV_POS_C3_GARAGE_SWAY_B = 909770843u;
        public const uint SND_COL_STOP_ENV_POS_C3_GARAGE_SWAY_B = 1372467267u;
        public const uint SND_COL_ENV_POS_C3_GARAGE_WIND_B = 1623584770u;
        /// <summary>
        /// Unlike the A and B draft-wind entries higher up, the C entry has its STOP form directly
        /// below it, 1093215912, with no Obsolete attribute, so stopping it compiles cleanly. The
        /// STOP forms of A and B, 3391775103 and 1123846458, are declared only in the obsolete
        /// block. References to those produce a warning even though their start constants at
        /// 3516327144 and 2838876960 do not.
        /// </summary>
        public const uint SND_COL_ENV_SE_DRAFT_WIND_C = 180421019u;
        public const uint SND_COL_STOP_ENV_SE_DRAFT_WIND_C = 1093215912u;
        public const uint SND_COL_ENV_POS_C3_TRAILER_SPRING_LP = 391111821u;
        public const uint SND_COL_STOP_ENV_POS_C3_TRAILER_SPRING_LP = 3789752552u;
        public const uint SND_COL_ENV_LAY_C3_WOOD_CREAK_RAP_LP = 1793719418u;
        public const uint SND_COL_STOP_ENV_LAY_C3_WOOD_CREAK_RAP_LP = 813311485u;
        public const uint SND_COL_ENV_POS_C3_UNDER_METAL_CREAK_A = 5690323u;
        public const uint SND_COL_STOP_ENV_POS_C3_UNDER_METAL_CREAK_A = 1516923143u;
        public const uint SND_COL_ENV_POS_C3_UNDER_METAL_CREAK_B = 41711692u;
        public const uint SND_COL_STOP_ENV_POS_C3_UNDER_METAL_CREAK_B = 1391296045u;
        public const uint SND_COL_ENV_POS_C3_UNDER_METAL_CREAK_C = 647078477u;
        public const uint SND_COL_STOP_ENV_POS_C3_UNDER_METAL_CREAK_C = 2594989643u;
        public const uint SND_COL_ENV_POS_C3_UNDER_METAL_CREAK_D = 2084867143u;
        public const uint SND_COL_STOP_ENV_POS_C3_UNDER_METAL_CREAK_D = 3230620320u;
        public const uint SND_COL_ENV_POS_C3_DUCT_HIT_A = 1747045527u;
        public const uint SND_COL_STOP_ENV_POS_C3_DUCT_HIT_A = 134192034u;
        public const uint SND_COL_ENV_POS_C3_DUCT_HIT_B = 3460470159u;
        public const uint SND_COL_STOP_ENV_POS_C3_DUCT_HIT_B = 2136598252u;
        public const uint SND_COL_ENV_POS_C3_DUCT_SWAY_A = 2776666692u;
        public const uint SND_COL_STOP_ENV_POS_C3_DUCT_SWAY_A = 2653661573u;
        public const uint SND_COL_ENV_POS_C3_DUCT_SWAY_B = 713481085u;
        public const uint SND_COL_STOP_ENV_POS_C3_DUCT_SWAY_B = 321251955u;
        public const uint SND_COL_ENV_POS_C3_DUCT_SWAY_C = 1888691376u;
        public const uint SND_COL_ENV_POS_C3_METAL_LATTICE = 2626869315u;
        public const uint SND_COL_STOP_ENV_POS_C3_METAL_LATTICE = 1706863478u;
        public const uint SND_COL_ENV_AMB_LAY_VO_ANIMAL_A = 3558314155u;
        public const uint SND_COL_STOP_ENV_AMB_LAY_VO_ANIMAL_A = 1547393950u;
        public const uint SND_COL_ENV_C3_WOOD_CREAKS_LP = 705292756u;
        public const uint SND_COL_STOP_ENV_C3_WOOD_CREAKS_LP = 2845120816u;
        /// <summary>
        /// The STOP form of this single-drop loop, 1009106840, is declared much further down, after
        /// the PPWMACHINE entries, rather than next to it. When changing either constant, search by
        /// the shared name part rather than by position. Keeping the two names consistent is the
        /// only thing that connects them.
        /// </summary>
        public const uint SND_COL_ENV_POS_C3_UNDER_WATER_DROP_SINGLE_LP = 2946289728u;
        public const uint SND_COL_ENV_POS_C3_3_DOLL_SWAY_A = 1457212592u;
        public const uint SND_COL_STOP_ENV_POS_C3_3_DOLL_SWAY_A = 3056393994u;
        public const uint SND_COL_ENV_POS_C3_3_DOLL_SWAY_B = 922067000u;
        public const uint SND_COL_STOP_ENV_POS_C3_3_DOLL_SWAY_B = 1127991440u;
        public const uint SND_COL_ENV_AMB_LAY_C3_THUNDER_LP = 331921758u;
        public const uint SND_COL_STOP_ENV_AMB_LAY_C3_THUNDER_LP = 2379593868u;
        public const uint SND_COL_ENV_POS_C3_FOREST_LEAF_A_SHORT = 3006126329u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_LEAF_A_SHORT = 1705998204u;
        public const uint SND_COL_ENV_POS_C3_FOREST_LEAF_B_SHORT = 3557227039u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_LEAF_B_SHORT = 3047904614u;
        public const uint SND_COL_ENV_POS_C3_UNDERGROUND_DRAFT_WIND = 2525122745u;
        public const uint SND_COL_STOP_ENV_POS_C3_UNDERGROUND_DRAFT_WIND = 451673692u;
        public const uint SND_COL_ENV_POS_C3_OLD_WOOD_CREAK_F = 2507187665u;
        public const uint SND_COL_STOP_ENV_POS_C3_OLD_WOOD_CREAK_F = 127874988u;
        public const uint SND_COL_ENV_POS_C3_OLD_WOOD_CREAK_G = 1715371091u;
        public const uint SND_COL_STOP_ENV_POS_C3_OLD_WOOD_CREAK_G = 3885936608u;
        public const uint SND_COL_ENV_POS_C3_OLD_WOOD_CREAK_H = 2023279016u;
        public const uint SND_COL_STOP_ENV_POS_C3_OLD_WOOD_CREAK_H = 1875114096u;
        public const uint SND_COL_ENV_POS_C3_OLD_WOOD_FALL_A = 2947757261u;
        public const uint SND_COL_STOP_ENV_POS_C3_OLD_WOOD_FALL_A = 422551362u;
        public const uint SND_COL_ENV_POS_C3_OLD_WOOD_FALL_B = 1864209097u;
        public const uint SND_COL_STOP_ENV_POS_C3_OLD_WOOD_FALL_B = 1878067642u;
        public const uint SND_COL_ENV_POS_C3_OLD_WOOD_FALL_C = 1483874741u;
        public const uint SND_COL_STOP_ENV_POS_C3_OLD_WOOD_FALL_C = 756037323u;
        public const uint SND_COL_ENV_POS_C3_OLD_WOOD_FALL_D = 494370155u;
        public const uint SND_COL_STOP_ENV_POS_C3_OLD_WOOD_FALL_D = 1751124186u;
        public const uint SND_COL_ENV_POS_C3_OLD_WOOD_FALL_E = 2325049664u;
        public const uint SND_COL_STOP_ENV_POS_C3_OLD_WOOD_FALL_E = 860436052u;
        public const uint SND_COL_ENV_POS_C3_LUCAS_STAIRS_WIND = 3561464948u;
        public const uint SND_COL_STOP_ENV_POS_C3_LUCAS_STAIRS_WIND = 562588353u;
        public const uint SND_COL_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_A = 1868287694u;
        public const uint SND_COL_STOP_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_A = 1889226714u;
        public const uint SND_COL_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_B = 472162235u;
        public const uint SND_COL_STOP_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_B = 1183976079u;
        public const uint SND_COL_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_C = 522172024u;
        public const uint SND_COL_STOP_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_C = 2664987708u;
        public const uint SND_COL_ENV_POS_C3_MOLD_FLOWING_A = 1662346038u;
        public const uint SND_COL_STOP_ENV_POS_C3_MOLD_FLOWING_A = 4049541499u;
        public const uint SND_COL_ENV_POS_C3_MOLD_FLOWING_B = 2027399196u;
        public const uint SND_COL_STOP_ENV_POS_C3_MOLD_FLOWING_B = 149469939u;
        /// <summary>
        /// These C3_SM0195 disk-sway constants carry no attribute. The SM0195_DISK_SWAY names
        /// without C3, and their STOP forms, sit in the obsolete block with different numbers:
        /// 226164091 and 982631595 against 298942121 and 990786044 here. Switching a reference from
        /// one spelling to the other changes the value the caller passes on, not just the name it
        /// compiles against.
        /// </summary>
        public const uint SND_COL_ENV_POS_C3_SM0195_DISK_SWAY_A = 298942121u;
        public const uint SND_COL_STOP_ENV_POS_C3_SM0195_DISK_SWAY_A = 537752956u;
        public const uint SND_COL_ENV_POS_C3_SM0195_DISK_SWAY_B = 990786044u;
        public const uint SND_COL_STOP_ENV_POS_C3_SM0195_DISK_SWAY_B = 2707909508u;
        public const uint SND_COL_ENV_AMB_C3_ATTIC = 612915077u;
        public const uint SND_COL_STOP_ENV_AMB_C3_ATTIC = 2377150348u;
        /// <summary>
        /// These two constants use an SND_ZONE prefix instead of SND_COL. The class treats them no
        /// differently: both are plain uint values. The SND_ZONE bridge-creak pair in the obsolete
        /// block (1866598969 and 3138547036) has values distinct from this LAY pair and from the
        /// COL bridge-creak constants (798414268 and 3904635691), so the prefix is part of what
        /// selects the number.
        /// </summary>
        public const uint SND_ZONE_ENV_LAY_BRIDGE_CREAK_LP = 3434261683u;
        public const uint SND_ZONE_STOP_ENV_LAY_BRIDGE_CREAK_LP = 2798083261u;
        public const uint SND_COL_ENV_AMB_C3_COWROOM_BASE = 2808155104u;
        public const uint SND_COL_STOP_ENV_AMB_C3_COWROOM_BASE = 3112384242u;
        public const uint SND_COL_ENV_AMB_C3_EERIE_B = 1521761819u;
        public const uint SND_COL_STOP_ENV_AMB_C3_EERIE_B = 1732218357u;
        public const uint SND_COL_ENV_AMB_C3_EERIE_C = 2360335579u;
        public const uint SND_COL_STOP_ENV_AMB_C3_EERIE_C = 1629730802u;
        public const uint SND_COL_ENV_AMB_C3_EERIE_D = 4025927224u;
        public const uint SND_COL_STOP_ENV_AMB_C3_EERIE_D = 4191207703u;
        public const uint SND_COL_ENV_AMB_C3_GARAGE_B = 3499102467u;
        public const uint SND_COL_STOP_ENV_AMB_C3_GARAGE_B = 712158698u;
        public const uint SND_COL_ENV_AMB_C3_INDOOR_ROOM_SILENT_B = 2335391543u;
        public const uint SND_COL_STOP_ENV_AMB_C3_INDOOR_ROOM_SILENT_B = 2424465882u;
        public const uint SND_COL_ENV_AMB_C3_UNDERGROUND_BASE_B = 3567395442u;
        public const uint SND_COL_STOP_ENV_AMB_C3_UNDERGROUND_BASE_B = 2265541810u;
        public const uint SND_COL_ENV_AMB_C3_LARGE_ROOM_BASE = 2237193274u;
        public const uint SND_COL_STOP_ENV_AMB_C3_LARGE_ROOM_BASE = 475491205u;
        /// <summary>
        /// The A entry here has no C3 in its name, while the B entry further down does
        /// (SND_COL_ENV_POS_C3_WINDOW_HIT_B, 3233711524). A caller that derives one name from the
        /// other by changing only the letter gets a compile error rather than a wrong value, which
        /// at least surfaces the mismatch at build time.
        /// </summary>
        public const uint SND_COL_ENV_POS_WINDOW_HIT_A = 2589318195u;
        public const uint SND_COL_STOP_ENV_POS_WINDOW_HIT_A = 3039734250u;
        public const uint SND_COL_ENV_POS_C3_WASHER_DRYER_HUM = 1247583639u;
        public const uint SND_COL_STOP_ENV_POS_C3_WASHER_DRYER_HUM = 3004501289u;
        public const uint SND_COL_ENV_POS_C3_SHIP_CREAK_A = 3164412625u;
        public const uint SND_COL_STOP_ENV_POS_C3_SHIP_CREAK_A = 3244577623u;
        public const uint SND_COL_ENV_POS_C3_RAIN_GUTTER = 4083677060u;
        public const uint SND_COL_STOP_ENV_POS_C3_RAIN_GUTTER = 3104154460u;
        public const uint SND_COL_ENV_POS_BRIDGE_CREAK_B = 3904635691u;
        public const uint SND_COL_STOP_ENV_POS_BRIDGE_CREAK_B = 1375722318u;
        public const uint SND_COL_ENV_POS_C3_WOOD_CREAK_WET = 3449565444u;
        public const uint SND_COL_STOP_ENV_POS_C3_WOOD_CREAK_WET = 3514083205u;
        public const uint SND_COL_ENV_SM9162_SE_PPWMACHINE_MOVE_A = 3062548854u;
        public const uint SND_COL_STOP_ENV_SM9162_SE_PPWMACHINE_MOVE_A = 369208677u;
        public const uint SND_COL_ENV_SM9162_SE_PPWMACHINE_MOVE_B = 3336672932u;
        public const uint SND_COL_STOP_ENV_SM9162_SE_PPWMACHINE_MOVE_B = 886969165u;
        public const uint SND_COL_ENV_SM9162_SE_PPWMACHINE_MOVE_C = 1684076878u;
        public const uint SND_COL_STOP_ENV_SM9162_SE_PPWMACHINE_MOVE_C = 1131183908u;
        public const uint SND_COL_STOP_ENV_POS_C3_UNDER_WATER_DROP_SINGLE_LP = 1009106840u;
        public const uint SND_COL_ENV_POS_C3_METAL_PIPE_CREAK_A = 264656123u;
        public const uint SND_COL_STOP_ENV_POS_C3_METAL_PIPE_CREAK_A = 1310316420u;
        public const uint SND_COL_ENV_POS_C3_METAL_PIPE_CREAK_B = 2299267413u;
        public const uint SND_COL_STOP_ENV_POS_C3_METAL_PIPE_CREAK_B = 4083501526u;
        public const uint SND_COL_ENV_POS_C3_FOREST_RAIN_DROP_A = 3795966578u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_RAIN_DROP_A = 2763328567u;
        public const uint SND_COL_ENV_POS_C3_FOREST_RAIN_DROP_B = 2244818593u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_RAIN_DROP_B = 3788631486u;
        public const uint SND_COL_ENV_POS_C3_FOREST_RAIN_DROP_C = 2050254173u;
        public const uint SND_COL_STOP_ENV_POS_C3_FOREST_RAIN_DROP_C = 2489463652u;
        public const uint SND_COL_ENV_POS_C3_TRAILERHOUSE_RAIN_DROP = 3245757953u;
        public const uint SND_COL_STOP_ENV_POS_C3_TRAILERHOUSE_RAIN_DROP = 73939186u;
        public const uint SND_COL_ENV_POS_C3_LAKE_BIRD_B = 3697415045u;
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_BIRD_B = 3353157651u;
        public const uint SND_COL_ENV_POS_C3_LAKE_NEAR_D = 897503366u;
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_NEAR_D = 1671869304u;
        public const uint SND_COL_ENV_POS_C3_LAKE_NEAR_E = 2880439254u;
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_NEAR_E = 3398919215u;
        public const uint SND_COL_ENV_POS_C3_LAKE_NEAR_F = 2388504304u;
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_NEAR_F = 962041508u;
        public const uint SND_COL_ENV_POS_LAKE_FROG_B = 3223613964u;
        public const uint SND_COL_STOP_ENV_POS_LAKE_FROG_B = 4218806921u;
        /// <summary>
        /// The C entry, 3746329199, carries no attribute, but its STOP form, 3948960421, is
        /// declared only in the obsolete block. The neighbouring B entry has its STOP form,
        /// 4218806921, in this block without an attribute. Stopping B compiles cleanly, while
        /// stopping C raises a warning.
        /// </summary>
        public const uint SND_COL_ENV_POS_LAKE_FROG_C = 3746329199u;
        public const uint SND_COL_ENV_POS_LAKE_INSECT_A = 2259178264u;
        public const uint SND_COL_STOP_ENV_POS_LAKE_INSECT_A = 2395795409u;
        public const uint SND_COL_ENV_POS_C3_WOOD_CREAK_WET_B = 494504980u;
        public const uint SND_COL_STOP_ENV_POS_C3_WOOD_CREAK_WET_B = 519138102u;
        public const uint SND_COL_ENV_POS_C3_WOOD_CREAK_WET_C = 4033244195u;
        public const uint SND_COL_STOP_ENV_POS_C3_WOOD_CREAK_WET_C = 3261204761u;
        /// <summary>
        /// These C3 short frog constants have no-C3 counterparts in the obsolete block with other
        /// values. For example, SND_COL_ENV_POS_LAKE_FROG_SHORT is 1865051021, while
        /// SND_COL_ENV_POS_C3_LAKE_FROG_SHORT below is 648222435. The two spellings differ by only
        /// three characters, so an autocomplete slip compiles, with a warning, and passes on a
        /// different number.
        /// </summary>
        public const uint SND_COL_ENV_POS_C3_LAKE_FROG_B_SHORT = 1241778661u;
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_FROG_B_SHORT = 3985839009u;
        public const uint SND_COL_ENV_POS_C3_LAKE_FROG_C_SHORT = 3319368532u;
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_FROG_C_SHORT = 1297051484u;
        public const uint SND_COL_ENV_POS_C3_LAKE_FROG_SHORT = 648222435u;
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_FROG_SHORT = 119540785u;
        /// <summary>
        /// Three lake-loop names sit close together. SND_COL_ENV_POS_C3_OUTDOOR_LAKE_LP (443331083)
        /// and its STOP form carry no attribute. SND_COL_ENV_POS_OUTDOOR_LAKE_LP (1965047233) is
        /// marked obsolete. SND_COL_ENV_AMB_OUTDOOR_LAKE_LP (1365176391) has no attribute, but its
        /// STOP form, 3913536082, does.
        /// </summary>
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_LAKE_LP = 443331083u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_LAKE_LP = 2702591271u;
        /// <summary>
        /// Both sink water-drop start constants carry no attribute. Their STOP forms, 798275246 and
        /// 914514152, are declared only in the obsolete block, as is the STOP form of the
        /// under-water drop A entry further down. Each stop reference among these compiles with a
        /// warning.
        /// </summary>
        public const uint SND_COL_ENV_POS_C3_SINK_STAINLESS_WATER_DROP_A = 566318167u;
        public const uint SND_COL_ENV_POS_C3_SINK_STAINLESS_WATER_DROP_B = 1164697158u;
        public const uint SND_COL_ENV_POS_C3_BUBLE_WAVE = 1665554487u;
        public const uint SND_COL_STOP_ENV_POS_C3_BUBLE_WAVE = 4200743071u;
        public const uint SND_COL_ENV_POS_C3_DARK_SPACE = 1135604621u;
        public const uint SND_COL_STOP_ENV_POS_C3_DARK_SPACE = 1749456864u;
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_LAKE_LP_LONG = 4241836859u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_LAKE_LP_LONG = 3690933530u;
        public const uint SND_COL_ENV_AMB_C3_GREENHOUSE_WIND_A = 2161711804u;
        public const uint SND_COL_STOP_ENV_AMB_C3_GREENHOUSE_WIND_A = 1579965269u;
        public const uint SND_COL_ENV_AMB_C3_GREENHOUSE_WIND_B = 900147431u;
        public const uint SND_COL_STOP_ENV_AMB_C3_GREENHOUSE_WIND_B = 145148764u;
        public const uint SND_COL_ENV_POS_C3_UNDER_BLOOD_DROP = 423154621u;
        public const uint SND_COL_STOP_ENV_POS_C3_UNDER_BLOOD_DROP = 1345410776u;
        public const uint SND_COL_ENV_SM2235_SE_FAN_OPERATION_NOISE_LP = 3814331602u;
        public const uint SND_COL_STOP_ENV_SM2235_SE_FAN_OPERATION_NOISE_LP = 486662695u;
        public const uint SND_COL_ENV_POS_C3_GREEN_VINYL_SWAY_A = 2370786874u;
        public const uint SND_COL_STOP_ENV_POS_C3_GREEN_VINYL_SWAY_A = 4143972120u;
        public const uint SND_COL_ENV_POS_C3_GREEN_VINYL_SWAY_B = 3368276581u;
        public const uint SND_COL_STOP_ENV_POS_C3_GREEN_VINYL_SWAY_B = 584920242u;
        public const uint SND_COL_ENV_POS_C3_GREEN_VINYL_SWAY_C = 1099379248u;
        public const uint SND_COL_STOP_ENV_POS_C3_GREEN_VINYL_SWAY_C = 457910829u;
        public const uint SND_COL_ENV_POS_C3_FENCE_SWAY_B_LP = 96243941u;
        public const uint SND_COL_STOP_ENV_POS_C3_FENCE_SWAY_B_LP = 3355907545u;
        public const uint SND_COL_ENV_POS_C3_FENCE_SWAY_C_LP = 882505304u;
        public const uint SND_COL_STOP_ENV_POS_C3_FENCE_SWAY_C_LP = 1907909444u;
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_WATER_DROP_A = 2693775682u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_WATER_DROP_A = 630051781u;
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_WATER_DROP_B = 3200517009u;
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_WATER_DROP_B = 1513201069u;
        /// <summary>
        /// This is the STOP partner of the very first constant in the class, 117844028, and it is
        /// declared far below it. Both carry no attribute. A similar obsolete name lower down,
        /// SND_COL_ENV_AMB_BASE_INSECT_OLDHOUSE1FWALLINSIDE01_LP (1201968102), is a different
        /// constant with a different value and should not be confused with this pair.
        /// </summary>
        public const uint SND_COL_STOP_ENV_AMB_BASE_INSECT_WALL_OLDHOUSE_LP = 3985822085u;
        public const uint SND_COL_ENV_AMB_C3_LUCAS_ROOM_A = 602249212u;
        public const uint SND_COL_STOP_ENV_AMB_C3_LUCAS_ROOM_A = 1771139889u;
        public const uint SND_COL_ENV_AMB_C3_HALL = 2781101120u;
        public const uint SND_COL_STOP_ENV_AMB_C3_HALL = 3435250826u;
        public const uint SND_COL_ENV_POS_C3_WATER_DROP_WOOD_A = 1441465678u;
        public const uint SND_COL_ENV_POS_C3_WATER_DROP_WOOD_B = 1348445727u;
        public const uint SND_COL_STOP_ENV_POS_C3_WATER_DROP_WOOD_A = 183180563u;
        public const uint SND_COL_STOP_ENV_POS_C3_WATER_DROP_WOOD_B = 3408688206u;
        /// <summary>
        /// The C silent-room entry, 848020366, carries no attribute, but its STOP form, 664810597,
        /// is declared only in the obsolete block. The B entry just above has both start and stop
        /// without an attribute.
        /// </summary>
        public const uint SND_COL_ENV_AMB_C3_INDOOR_ROOM_SILENT_C = 848020366u;
        public const uint SND_COL_ENV_POS_C3_WINDOW_HIT_B = 3233711524u;
        public const uint SND_COL_ENV_POS_C3_WINDOW_SHUTTER_A = 3103625560u;
        public const uint SND_COL_ENV_POS_C3_WINDOW_SHUTTER_B = 2038080684u;
        public const uint SND_COL_ENV_POS_C3_GARAGE_WIND_A = 1171571042u;
        public const uint SND_COL_ENV_POS_C3_UNDER_WATER_DROP_WATER_A = 2761183596u;
        public const uint SND_COL_ENV_POS_C3_CHAIN_SWAY_A = 1540011226u;
        public const uint SND_COL_ENV_POS_C3_CHAIN_SWAY_B = 1547179470u;
        public const uint SND_COL_ENV_POS_C3_GARAGE_WIND_C = 3158454151u;
        /// <summary>
        /// The D and E vinyl-sheet entries carry no attribute. Their STOP forms, 2573444520 and
        /// 720456004, are declared only in the obsolete block, while A, B and C higher up have both
        /// forms without an attribute.
        /// </summary>
        public const uint SND_COL_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_D = 2278370858u;
        public const uint SND_COL_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_E = 627613924u;
        public const uint SND_COL_ENV_AMB_C3_COW_HALLWAY = 2230423920u;
        /// <summary>
        /// SND_COL_ENV_POS_C3_WINDOW_SWAY_PEAK (740161471) carries no attribute. The name without
        /// C3, SND_COL_ENV_POS_WINDOW_SWAY_PEAK (3275116178), is marked obsolete. The two values
        /// differ, so the C3 spelling is what selects this number.
        /// </summary>
        public const uint SND_COL_ENV_POS_C3_WINDOW_SWAY_PEAK = 740161471u;
        public const uint SND_COL_ENV_POS_OUTDOOR_BASE_SHORT = 2250550445u;
        public const uint SND_COL_ENV_POS_C3_METAL_PIPE_CREAK_C = 795975143u;
        public const uint SND_COL_ENV_POS_C3_METAL_PIPE_CREAK_D = 3714860178u;
        public const uint SND_COL_ENV_POS_C3_METAL_PIPE_CREAK_E = 3274247834u;
        public const uint SND_COL_ENV_POS_C3_METAL_PIPE_CREAK_F = 3180516532u;
        public const uint SND_COL_ENV_POS_C3_GREENHOUSE_ROOF_SWAY_A = 1349315666u;
        public const uint SND_COL_ENV_POS_C3_GREENHOUSE_ROOF_SWAY_B = 3705267754u;
        public const uint SND_COL_ENV_POS_C3_GREENHOUSE_ROOF_SWAY_C = 337257472u;
        /// <summary>
        /// Last constant of the unmarked block. SND_COL_ENV_AMB_C3_OUTDOOR_BASE_B is 3196625807,
        /// while the first obsolete entry just below, SND_COL_ENV_AMB_OUTDOOR_BASE_B without C3, is
        /// 771464028. The two names differ only by the C3 part.
        /// </summary>
        public const uint SND_COL_ENV_AMB_C3_OUTDOOR_BASE_B = 3196625807u;

        /// <summary>
        /// System.Obsolete with only a message makes each reference to the constant produce
        /// compiler warning CS0618 carrying that message, which says in Japanese that the ID is
        /// scheduled for deletion. It is not an error, because the isError argument is absent. The
        /// value still compiles into callers unchanged, but a build that treats warnings as errors
        /// fails at each reference. Every constant from here to the end of the class carries this
        /// same attribute and message.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_OUTDOOR_BASE_B = 771464028u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_C3_INDOOR_ROOM_SILENT_C = 664810597u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WINDOW_SWAY_PEAK = 3275116178u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_BASE_GARDEN_AREA1_LP = 3066841044u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_BASE_LOW_LP = 1182978272u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_SE_DRAFT_WIND_A = 3391775103u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_KITCHEN = 3323383638u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_BASE = 4090226538u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_OUTDOOR_BASE = 784250734u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_SHOWER_DRIP = 3259252537u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_TOILET_PIPE = 1169906198u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_INDOOR_BATHROOM_LP = 144426120u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_SHOWER_DRIP = 1899532523u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WINDOW_SWAY = 2722674659u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_SE_WINDOW_SOUD_NIGHT = 3468923095u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_OUTDOOR_BASE = 2066100844u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WINDOW_SWAY_LOW = 1966657356u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_SE_DRAFT_WIND_B = 1123846458u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_SE_CH3_TV_NOISE = 3690394850u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_CH3_EERIE = 3428829786u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_CH3_UNDERGROUND = 3308404214u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_GARAGE = 2073041146u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_OUTDOOR_LAKE_LP = 3913536082u;
        /// <summary>
        /// Deleting an obsolete constant turns each remaining reference into a "does not contain a
        /// definition" compile error rather than a warning. Before removing the F fire stop here,
        /// every caller that stops the F fire by name must be found. The start constant
        /// SND_COL_ENV_C3_5_SE_FIRE_F (3301014231) carries no attribute.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_5_SE_FIRE_F = 1839699478u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_BASE_GARDEN_AREA1_LP = 1334331286u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_OUTDOOR_LAKE_FROG = 945033042u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_OUTDOOR_LAKE_FROG = 3261735497u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WOOD_CREAK = 3438410300u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WOOD_CREAK = 4219214747u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_C3_INSECT_NIGHT_C = 3498145292u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_INSECT_NIGHT_C = 3898682903u;
        /// <summary>
        /// This STOP form, 149189309, belongs to SND_COL_ENV_POS_C3_DUCT_SWAY_C, declared above
        /// without an attribute at 1888691376. The A and B duct-sway pairs have both sides
        /// unmarked.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_DUCT_SWAY_C = 149189309u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_C3_METAL_CREAKS_LP = 1594726098u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_C3_METAL_CREAKS_LP = 3043098786u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_D = 2573444520u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_LUCAS_VINYL_SHEET_SWAY_E = 720456004u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_LAKE_FROG = 394115010u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_LAKE_FROG = 1831221554u;
        /// <summary>
        /// Only the C lake-near pair is marked obsolete. The A and B lake-near names without C3
        /// (176663613 and 1820313923) and the C3 D, E and F entries (for example 897503366) carry
        /// no attribute, so the letter alone decides whether a reference warns.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_C3_LAKE_NEAR_C = 4111206901u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_NEAR_C = 3245560205u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_C3_OUTDOOR_LAKE_FROG_LONG = 4076543491u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_OUTDOOR_LAKE_FROG_LONG = 3908510u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_C3_LAKE_BIRD_A = 3210025983u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_LAKE_BIRD_A = 762482348u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_LAKE_FROG_C = 3948960421u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_LAKE_FROG_D = 331660494u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_LAKE_FROG_D = 2388692851u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_LAKE_FROG_E = 3790166968u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_LAKE_FROG_E = 654323781u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_SINK_STAINLESS_WATER_DROP_A = 798275246u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_SINK_STAINLESS_WATER_DROP_B = 914514152u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_C3_UNDER_WATER_DROP_WATER_A = 2469226302u;
        /// <summary>
        /// SND_COL_ENV_AMB_C3_GREENHOUSE_WIND without a letter suffix (1978522575) is marked
        /// obsolete. The lettered A and B forms above (2161711804 and 900147431) are not. All three
        /// are distinct numbers.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_C3_GREENHOUSE_WIND = 1978522575u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_AMB_C3_GREENHOUSE_WIND = 3776775763u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_OUTDOOR_LAKE_LP = 1965047233u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_OUTDOOR_LAKE_LP = 746206698u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_LAKE_FROG_B_SHORT = 570293256u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_LAKE_FROG_B_SHORT = 1201414972u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_LAKE_FROG_C_SHORT = 2125922543u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_LAKE_FROG_C_SHORT = 2718759658u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_LAKE_FROG_SHORT = 1865051021u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_LAKE_FROG_SHORT = 2728381063u;
        /// <summary>
        /// The no-C3 lake-frog pair (2338672759 and 4025037208) is marked obsolete.
        /// SND_COL_ENV_POS_C3_LAKE_FROG and its STOP form above (3875116567 and 2969595867) carry
        /// no attribute.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_LAKE_FROG = 2338672759u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_LAKE_FROG = 4025037208u;
        /// <summary>
        /// SND_COL_ENV_POS_RAIN_GUTTER (2675100664) differs from the unmarked
        /// SND_COL_ENV_POS_C3_RAIN_GUTTER (4083677060) only by C3 in the name, and its STOP form
        /// here is marked obsolete too.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_RAIN_GUTTER = 2675100664u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_RAIN_GUTTER = 1747333365u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_BASE_INSECT_OLDHOUSE1FWALLINSIDE01_LP = 1201968102u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_ZONE_ENV_POS_BRIDGE_CREAK = 1866598969u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_ZONE_STOP_ENV_POS_BRIDGE_CREAK = 3138547036u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_OUTDOOR_LAKE_FROG_LONG = 2973015843u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_SM0195_DISK_SWAY_A = 226164091u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_SM0195_DISK_SWAY_A = 2571709077u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_SM0195_DISK_SWAY_B = 982631595u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_SM0195_DISK_SWAY_B = 3211335764u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_AMB_BASE_DAY_FINE_LP = 95142948u;
        /// <summary>
        /// The SMALL window-sway pair is marked obsolete. SND_COL_ENV_POS_WINDOW_SWAY (199809923)
        /// and SND_COL_ENV_POS_WINDOW_SWAY_LOW above carry no attribute, while the STOP forms of
        /// those two are declared only in this block.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WINDOW_SWAY_SMALL = 3914219657u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WINDOW_SWAY_SMALL = 2502830185u;
        /// <summary>
        /// These LAY insect-night names without C3 (for example 133684704 for A) are marked
        /// obsolete. The C3 LAY forms above, such as 2665423097 for A, carry no attribute.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_LAY_INSECT_NIGHT_A = 133684704u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_LAY_INSECT_NIGHT_A = 3535090741u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_LAY_INSECT_NIGHT_B = 1014065216u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_LAY_INSECT_NIGHT_B = 2197122398u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_LAY_INSECT_NIGHT_C = 1779286475u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_LAY_INSECT_NIGHT_C = 1056582080u;
        /// <summary>
        /// The _01 outdoor-house and outdoor-totan names without C3 are all marked obsolete.
        /// SND_COL_ENV_POS_C3_OUTDOOR_HOUSE_A, for example, is 335539050, while
        /// SND_COL_ENV_POS_OUTDOOR_HOUSE_A_01 here is 1984961535.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_OUTDOOR_HOUSE_A_01 = 1984961535u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_OUTDOOR_HOUSE_A_01 = 3885554000u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_OUTDOOR_HOUSE_B_01 = 1866744882u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_OUTDOOR_HOUSE_B_01 = 2152851159u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_OUTDOOR_HOUSE_C_01 = 2923084360u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_OUTDOOR_HOUSE_C_01 = 1614220888u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_OUTDOOR_TOTAN_A_01 = 432745026u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_OUTDOOR_TOTAN_A_01 = 2587377250u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_OUTDOOR_TOTAN_B_01 = 751083739u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_OUTDOOR_TOTAN_B_01 = 2952998865u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_OUTDOOR_TOTAN_C_01 = 2051113367u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_OUTDOOR_TOTAN_C_01 = 2191910487u;
        /// <summary>
        /// All three POS insect-night names without C3 are marked obsolete. Among the C3 forms, A
        /// and B carry no attribute, but SND_COL_ENV_POS_C3_INSECT_NIGHT_C (3498145292) and its
        /// STOP form are also in this block. A caller covering A to C warns only on C with the C3
        /// spelling, and on all three without it.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_INSECT_NIGHT_A = 1162911881u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_INSECT_NIGHT_A = 4193899139u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_INSECT_NIGHT_B = 2160353904u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_INSECT_NIGHT_B = 3150585914u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_INSECT_NIGHT_C = 3544948553u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_INSECT_NIGHT_C = 3482967200u;
        /// <summary>
        /// The CH3 totan-sway names (for example 2038369730 for A) are marked obsolete. The C3
        /// totan-sway constants above (605791506 for A) carry no attribute. The difference is a
        /// single letter H, and the values differ.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_CH3_TOTAN_SWAY_A = 2038369730u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_CH3_TOTAN_SWAY_A = 1781639200u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_CH3_TOTAN_SWAY_B = 2903340412u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_CH3_TOTAN_SWAY_B = 3698414539u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_CH3_TOTAN_SWAY_C = 2373225945u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_CH3_TOTAN_SWAY_C = 1150164164u;
        /// <summary>
        /// The unlettered window-rattle pair (2013687819 and 2380875818) is the last entry in the
        /// class. SND_COL_ENV_POS_WINDOW_RATTLE_A and _B above, for example 800626890 for A, carry
        /// no attribute, so adding the letter suffix is what removes the warning and changes the
        /// value passed on.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_ENV_POS_WINDOW_RATTLE = 2013687819u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_COL_STOP_ENV_POS_WINDOW_RATTLE = 2380875818u;
    }
}
