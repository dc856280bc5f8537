/*
 * Groups fixed unsigned 32-bit trigger IDs into internal classes, one per event list. Each class
 * derives from TRIGGER_BASE and declares nothing but public const UInt32 fields. Nothing runs
 * here: callers read a value as ClassName.FIELD, and the compiler writes that number directly into
 * the calling code. Several classes repeat the same numbers, so a received ID cannot show by
 * itself which class it came from. Fields marked Obsolete still compile and keep their values, but
 * every reference to them raises a compiler warning.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// Holds one ID. The constant's name carries FF030 while the class name carries FF020, so a
    /// search for FF030 will not find this class, and a search for FF020 will not find the
    /// constant.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EVENT_FF020_PL2000_V : TRIGGER_BASE {
        public const UInt32 SND_FSM_EVENT_FF030_PL2000_V_BREATH_FEAR = 1530089006;
    }

    /// <summary>
    /// Holds a single ID. Like every class here, it adds only constants to TRIGGER_BASE, so a new
    /// ID goes in as another public const UInt32 field inside the class for its event list.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EVENT_FF030_EM2000_SE : TRIGGER_BASE {
        public const UInt32 SND_MOT_EVENT_C03F21_00_EM2000_MVT_01 = 4062459480;
    }

    /// <summary>
    /// The numbered suffixes (CAMERA1, CAMERA2, HAND_L1 and so on) say nothing about the values,
    /// which are unrelated to each other. For example, HAND_L1 is 1427016449 and HAND_L2 is
    /// 4099310990.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EVENT_FF030_PL2000_SE : TRIGGER_BASE {
        public const UInt32 SND_MOT_EVENT_C03F20_00_PL2000_SE_CAMERA1 = 3517040465;
        public const UInt32 SND_MOT_EVENT_C03F20_00_PL2000_SE_CAMERA2 = 3391716777;
        public const UInt32 SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_L1 = 1427016449;
        public const UInt32 SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_L2 = 4099310990;
        public const UInt32 SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_OFF = 2416305153;
        public const UInt32 SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_R1 = 911477042;
        public const UInt32 SND_MOT_EVENT_C03F20_00_PL2000_SE_HAND_R2 = 2490911245;
    }

    /// <summary>
    /// Eighteen active IDs followed by five Obsolete ones. Four of the Obsolete fields carry EM6200
    /// in their names, although the class name carries EM3200.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EVENT_FF040_EM3200 : TRIGGER_BASE {
        /// <summary>
        /// This is the active TOUCHPANEL_PUSH ID (1205537606). The Obsolete field below spelled
        /// EVET is a separate constant with a different value (2792803240), so switching between
        /// them changes the number sent, not just the name.
        /// </summary>
        public const UInt32 SND_MOT_EVENT_FF040_EM3200_SE_TOUCHPANEL_PUSH = 1205537606;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_CATCH_LEG1 = 1949272824;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_CATCH_LEG2 = 1388825567;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_DOOR = 1681565145;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_HAND = 1820576758;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_HIT = 3907271260;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_KNIFE1 = 2908688333;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_KNIFE2 = 418145617;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_KNIFE3 = 1570881970;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_KNIFE4 = 3635775511;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_LEG_DOWN1 = 538521619;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_LEG_DOWN2 = 2186227998;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_SLIDE1 = 886921011;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_SLIDE2 = 3662317298;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_DOOR2 = 505216711;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_CAMERA1 = 160203709;
        public const UInt32 SND_MOT_EVENT_C03_F40_00_EM3200_SE_CAMERA2 = 3349266857;
        /// <summary>
        /// This field is still active even though it shares the EVET spelling with the Obsolete
        /// TOUCHPANEL_PUSH entry below. Only the attribute marks a field as Obsolete, never the
        /// spelling.
        /// </summary>
        public const UInt32 SND_MOT_EVET_FF040_EM3200_SE_TOUCHPANEL_ENTER = 244895815;
        /// <summary>
        /// Obsolete with a message and no error flag, so a reference compiles with a warning rather
        /// than failing. Deleting the field later turns every remaining reference into a compile
        /// error.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_EVET_FF040_EM3200_SE_TOUCHPANEL_PUSH = 2792803240;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_EVENT_FF000_EM6200_KNOB_PULL_01 = 208133430;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_EVENT_FF000_EM6200_KNOB_PULL_02 = 2274088250;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_EVENT_FF000_EM6200_HANDS_OPEN = 3963875616;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_EVENT_FF000_EM6200_KICK_OPEN = 3557755768;
    }

    /// <summary>
    /// All six *_EFFECTS classes set DF_SCENE_START to 4256684920 and DF_SCENE_END to 3826062624.
    /// Code that compares an ID against one class's field therefore matches all of them, and
    /// editing one class alone would make them disagree.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_FF000_EFFECTS : TRIGGER_BASE {
        /// <summary>
        /// 4256684920 is above Int32.MaxValue (2147483647), so these IDs need UInt32. An unchecked
        /// cast to int gives 4256684920 - 4294967296 = -38282376, which no longer equals the
        /// constant in a signed comparison.
        /// </summary>
        public const UInt32 DF_SCENE_START = 4256684920;
        public const UInt32 DF_SCENE_END = 3826062624;
        /// <summary>
        /// Of the six scene classes, only this one carries these two Obsolete entries besides the
        /// shared pair. The other *_EFFECTS classes hold just the pair.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_DF_SYSTEM_ID_FF_START_COLOR_BAR = 897642217;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_DF_SYSTEM_ID_FF_END_COLOR_BAR_END = 2864855277;
    }

    /// <summary>
    /// Holds the same two values as FF000_EFFECTS. Having its own class lets callers name the FF010
    /// list, but the numbers themselves do not differ.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_FF010_EFFECTS : TRIGGER_BASE {
        public const UInt32 DF_SCENE_START = 4256684920;
        public const UInt32 DF_SCENE_END = 3826062624;
    }

    class TRIGGER_SND_EVENTLIST_FF020_EFFECTS : TRIGGER_BASE {
        public const UInt32 DF_SCENE_START = 4256684920;
        public const UInt32 DF_SCENE_END = 3826062624;
    }

    class TRIGGER_SND_EVENTLIST_FF030_EFFECTS : TRIGGER_BASE {
        public const UInt32 DF_SCENE_START = 4256684920;
        public const UInt32 DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Holds one dialogue ID. This class name differs from the FF040 dialogue class only by its
    /// prefix, so choose the class by prefix when adding lines.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_FF030_LVD_LIB_V_DIALOGUE : TRIGGER_BASE {
        public const UInt32 SND_MSG_F30_EM3550_0403 = 3019567931;
    }

    class TRIGGER_SND_EVENTLIST_FF040_EFFECTS : TRIGGER_BASE {
        public const UInt32 DF_SCENE_START = 4256684920;
        public const UInt32 DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Three active dialogue IDs followed by seven Obsolete ones. The numeric suffixes in the names
    /// do not follow the values: 0320 is 577454225, while 0310 is 4191448739.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_FF040_LVD_LIB_V_DIALOGUE : TRIGGER_BASE {
        public const UInt32 SND_MSG_F40_EM3250_0320 = 577454225;
        public const UInt32 SND_MSG_F40_EM3250_0325 = 497022038;
        public const UInt32 SND_MSG_F40_EM3250_0326 = 545880272;
        /// <summary>
        /// From here to the end of the class, every field is Obsolete, and referencing any of them
        /// compiles with a warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MSG_F40_EM3250_0310 = 4191448739;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MSG_F40_EM3250_0315 = 3263863459;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MSG_F40_EM3250_0335 = 3346814938;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MSG_F40_EM3250_0340 = 3842673438;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MSG_F40_EM3250_0345 = 3631429059;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MSG_F40_EM3250_0350 = 3850783662;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MSG_F40_EM3250_0355 = 1301628200;
    }

    /// <summary>
    /// Holds the same pair again. A check that must tell FF050 apart from the other scene lists
    /// cannot rely on these values.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_FF050_EFFECTS : TRIGGER_BASE {
        public const UInt32 DF_SCENE_START = 4256684920;
        public const UInt32 DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Because these are compile-time constants, they can serve as case labels in a switch over a
    /// UInt32, as can every ID in this namespace.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_ITEM_RECOVER : TRIGGER_BASE {
        public const UInt32 ITEM_RECOVER_SHOOT_THE_ADRENALINE = 2607274541;
        public const UInt32 ITEM_RECOVER_USE_BANDAGE = 1001822875;
    }

    /// <summary>
    /// Each of the three single-ID LIGHT classes here uses a different name prefix (CH1, CH0, ENV)
    /// and a different value, so they are not interchangeable.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_LIGHT_C01_THUNDER : TRIGGER_BASE {
        public const UInt32 SND_CLIP_CH1_CLIP_LIGHT_THUNDER_STRIKING_2 = 3813651798;
    }

    class TRIGGER_SND_EVENTLIST_LIGHT_C0_THUNDER_STRIKING : TRIGGER_BASE {
        public const UInt32 SND_CLIP_CH0_CLIP_LIGHT_THUNDER_STRIKING = 1636287260;
    }

    class TRIGGER_SND_EVENTLIST_LIGHT_THUNDER_RUMBLING_FAR : TRIGGER_BASE {
        public const UInt32 SND_CLIP_ENV_LIGHT_THUNDER_RUMBLING_FAR = 3594900132;
    }

    /// <summary>
    /// One active ID plus an Obsolete one whose name carries SM2111 rather than a LIGHT prefix.
    /// Only the attribute, not the name, decides which field can be used without a warning.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_LIGHT_TRAILERHOUSE_ILUMINATION_LIGHT : TRIGGER_BASE {
        public const UInt32 SND_CLIP_ENV_LIGHT_C3_ILUMINATION = 748981339;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_GNT_SM2111_SE_AIR_COMP_ACTIVATE_LP = 736425107;
    }

    /// <summary>
    /// Holds five dialogue IDs. S0110_0810_040 here and S0110_0810_020 in PL0000_V_DIALOGUE share a
    /// name stem but live in different classes with different values.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_LVD_LIB_V_DIALOGUE_CHAPTER1 : TRIGGER_BASE {
        public const UInt32 SND_MSG_VOICE_S0110_0510_010 = 1179359058;
        public const UInt32 SND_MSG_VOICE_S0110_0510_020 = 3986802171;
        public const UInt32 SND_MSG_VOICE_S0110_0510_030 = 3075671974;
        public const UInt32 SND_MSG_VOICE_S0110_0510_040 = 2201046283;
        public const UInt32 SND_MSG_VOICE_S0110_0810_040 = 1463266085;
    }

    /// <summary>
    /// Holds fourteen IDs and no Obsolete entries. The names mix SND_DF_, SND_MOT_ and unprefixed
    /// forms such as DMG_PL_BITE_S and PL_DMG_STAB_L, so callers must use the exact field name
    /// rather than a shared prefix.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_PL0000_DMG : TRIGGER_BASE {
        public const UInt32 SND_DF_PL_DMG = 1853450880;
        public const UInt32 SND_MOT_PL_DMG_TOOTH = 836572014;
        public const UInt32 SND_MOT_PL_DMG_FX = 4143406727;
        public const UInt32 SND_MOT_PL_DMG_BODY_ROLL = 1788643133;
        public const UInt32 SND_MOT_PL_DMG_BODY_PULL = 4225042254;
        public const UInt32 DMG_PL_BITE_S = 112356833;
        public const UInt32 DMG_PL_SLASH_S = 2396396176;
        public const UInt32 DMG_PL_CATCH = 714048401;
        public const UInt32 PL_DMG_STAB_L = 962167982;
        public const UInt32 SND_MOT_PL0000_DMG_SAW_S = 2952577271;
        public const UInt32 SND_DF_PL_DMG_DYING_FX = 3633661497;
        /// <summary>
        /// SYSTEM_ID_DYING (435919428) and STOP_SYSTEM_ID_DYING (3126529057) are two unrelated
        /// values. Nothing here ties one to the other, so pairing them is left to the caller.
        /// </summary>
        public const UInt32 SND_DF_SYSTEM_ID_DYING = 435919428;
        public const UInt32 SND_DF_STOP_SYSTEM_ID_DYING = 3126529057;
        public const UInt32 SND_DF_PL_DMG_ATTRIBUTION = 641699717;
    }

    /// <summary>
    /// Twenty-two active IDs followed by three Obsolete ones. Left and right variants are separate
    /// values: FS_L_NORMAL is 3636714544 and FS_R_NORMAL is 641322833.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_PL0000_MTF : TRIGGER_BASE {
        public const UInt32 SND_AUTO_PL_MTF_FS_L_NORMAL = 3636714544;
        public const UInt32 SND_AUTO_PL_MTF_FS_R_NORMAL = 641322833;
        public const UInt32 SND_AUTO_PL_MTF_FS_L_RUN = 177603062;
        public const UInt32 SND_AUTO_PL_MTF_FS_R_RUN = 1586815517;
        public const UInt32 SND_AUTO_PL_MTF_FS_L_CROUCH = 500956000;
        public const UInt32 SND_AUTO_PL_MTF_FS_R_CROUCH = 1353237332;
        public const UInt32 SND_AUTO_PL_MTF_FS_L_SLIDE = 2354020515;
        public const UInt32 SND_AUTO_PL_MTF_FS_R_SLIDE = 1805720322;
        public const UInt32 SND_AUTO_PL_MTF_FS_L_STEP = 312332609;
        public const UInt32 SND_AUTO_PL_MTF_FS_R_STEP = 2247494892;
        /// <summary>
        /// SND_AUTO_PL_MTF_FS_LANDING (1450594477) and SND_MOT_PL_MTF_FS_LANDING (4079835587) below
        /// differ only by their AUTO/MOT prefix, and that prefix is what selects the value.
        /// </summary>
        public const UInt32 SND_AUTO_PL_MTF_FS_LANDING = 1450594477;
        public const UInt32 SND_AUTO_PL_MTF_BODYFALL = 1073976424;
        public const UInt32 SND_MOT_PL_MTF_FS_LANDING = 4079835587;
        public const UInt32 SND_MOT_PL_MTF_BODYFALL_BACKDOWN = 3384243317;
        public const UInt32 SND_MOT_PL_MTF_BODYFALL_FACEDOWN = 2304389964;
        public const UInt32 SND_MOT_PL_MTF_BODYFALL_HIPDOWN = 2936992790;
        public const UInt32 SND_MOT_PL_MTF_BODYFALL_KNEEDOWN = 424293650;
        public const UInt32 SND_MOT_PL_MTF_WALK_L = 1917428058;
        public const UInt32 SND_MOT_PL_MTF_WALK_R = 2098012695;
        public const UInt32 SND_MOT_PL_MTF_RUN = 1638457036;
        public const UInt32 SND_MOT_PL_MTF_STEP = 3643664148;
        public const UInt32 SND_MOT_PL0000_MTF_CRAWL = 248531083;
        /// <summary>
        /// This Obsolete field has the same name and value (3622306) as the active field in
        /// PL0000_SE. A reference through this class warns, while a reference through PL0000_SE
        /// gives the same number without a warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_DF_PL0000_MTF_HAND_TOUCH = 3622306;
        /// <summary>
        /// The Obsolete PL0000_MTF_RUN (1459620979) differs from the active PL_MTF_RUN (1638457036)
        /// above, so replacing one with the other changes the ID sent.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL0000_MTF_RUN = 1459620979;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL_MTF_FS_L_LANDING = 4225903450;
    }

    /// <summary>
    /// The second field adds a material suffix and has its own value, so the generic and wood
    /// body-hit IDs are not aliases.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_PL0000_MTW : TRIGGER_BASE {
        public const UInt32 SND_PL_MTW_BODY_HIT = 3986936485;
        public const UInt32 SND_PL0000_MTW_BODY_HIT_MT_WOOD = 2255303017;
    }

    /// <summary>
    /// The largest list here, with seventy-three active IDs and eleven Obsolete ones. Several
    /// active names differ from an Obsolete twin by one letter (MVMT and MVNT) or by prefix, and
    /// each twin has a different value, so copy field names exactly.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_PL0000_SE : TRIGGER_BASE {
        /// <summary>
        /// PL_MVMT_CLOTHES_ATK (2713779475) is active. PL_MVNT_CLOTHES_ATK below is Obsolete and
        /// holds 35837741, so the one-letter difference selects a different ID.
        /// </summary>
        public const UInt32 PL_MVMT_CLOTHES_ATK = 2713779475;
        public const UInt32 PL_MVNT_EQUIP_ATK = 4281228791;
        public const UInt32 PL_MVNT_SWTNER_WSH_ATK = 2594235679;
        public const UInt32 PL_MVNT_CLOTHES_EQUIP = 4186533972;
        public const UInt32 PL_MVNT_ROPE_UPDOWN_L = 116100969;
        public const UInt32 PL_MVNT_ROPE_UPDOWN_R = 901952938;
        public const UInt32 PL_MVNT_ROPE_DOWN_FAST_LP = 1553708883;
        public const UInt32 PL_MVNT_ROPE_DOWN_FAST_END = 2184087078;
        public const UInt32 PL_MVNT_ROPE_DOWN_FAST_STOP = 1854709797;
        public const UInt32 PL_MVNT_ROPE_GRAB = 3293035964;
        public const UInt32 PL_MVNT_ROPE_RELEASE = 3296991993;
        public const UInt32 PL0000_SE_MVNT_BODY_SQUEESE = 295160091;
        public const UInt32 PL_MVNT_SUPINE = 3880237021;
        public const UInt32 SND_MOT_PL0000_SE_MVNT_CLOTH_ATK_S = 1344723315;
        /// <summary>
        /// This active field uses the MVNT spelling. The Obsolete MVMT spelling below holds
        /// 1181164999 instead of 3467214464.
        /// </summary>
        public const UInt32 SND_MOT_PL0000_SE_MVNT_CLOTH_STAND_UP = 3467214464;
        public const UInt32 SND_MOT_PL0000_SE_MVNT_DOWN = 953872419;
        public const UInt32 SND_MOT_PL0000_SE_MVNT_CLOTH_WALL = 1405804883;
        public const UInt32 PL_MVNT_HAND_CATCH_L_L = 4236424398;
        public const UInt32 PL_MVNT_HAND_CATCH_M_L = 747632906;
        public const UInt32 PL_MVNT_HAND_CATCH_S_L = 1196051261;
        public const UInt32 PL_MVNT_HAND_CATCH_L_R = 2815787097;
        public const UInt32 PL_MVNT_HAND_CATCH_M_R = 1030999288;
        public const UInt32 PL_MVNT_HAND_CATCH_S_R = 1583907739;
        public const UInt32 PL_BODYFALL_03 = 3974590661;
        public const UInt32 SND_MOT_PL_SE_PROP_SHELF_DOWN = 228369696;
        public const UInt32 SND_MOT_PL_SE_PROP_CHP3_WALL_MOVE = 966494193;
        public const UInt32 SND_MOT_PL_SE_PROP_CHP3_WALL_HIT = 1814805637;
        public const UInt32 SND_MOT_PL_SE_PROP_CHP3_JACK_START = 3970530214;
        public const UInt32 SND_MOT_PL_SE_PROP_CHP3_JACK_UP01 = 3507327899;
        public const UInt32 SND_MOT_PL_SE_LADDER_IRON_FT = 64361638;
        public const UInt32 SND_MOT_PL_SE_LADDER_IRON_HAND = 1482582105;
        public const UInt32 SND_MOT_PL_SE_TEMP_KISEI_HIT = 3580282481;
        public const UInt32 SND_MOT_PL_SE_LADDER_WOOD_FT = 4158986563;
        public const UInt32 SND_MOT_PL_SE_TOUCH_WOOD_R = 264215707;
        public const UInt32 SND_MOT_PL_SE_TOUCH_WOOD_L = 431293732;
        public const UInt32 SND_MOT_PL_SE_TOUCH_IRON_R = 137928229;
        public const UInt32 SND_MOT_PL_SE_TOUCH_IRON_L = 2164528168;
        public const UInt32 SND_MOT_PL_SE_LANDING_WATER = 3657309185;
        public const UInt32 SND_AUTO_PL_SE_MVMT_AUTO_CLOTH_CROSS_LEG = 4095590819;
        public const UInt32 SND_AUTO_PL_SE_MVMT_AUTO_CLOTH_SILENCE = 4073331266;
        public const UInt32 SND_AUTO_PL_SE_MVMT_AUTO_CLOTH_SWING_LEFT_SHOULDER = 313270449;
        public const UInt32 SND_AUTO_PL_SE_MVMT_AUTO_CLOTH_SWING_RIGHT_SHOULDER = 271645563;
        public const UInt32 SND_AUTO_PL_SE_MVMT_AUTO_CLOTH_TWIST_BODY_HARD = 1145558197;
        public const UInt32 SND_AUTO_PL_SE_MVMT_AUTO_CLOTH_TWIST_BODY_SMALL = 2869624723;
        public const UInt32 SND_MOT_SETSTATE_CHP1_IN_WATER = 2424051423;
        public const UInt32 SND_MOT_SETSTATE_CHP1_OUT_WATER = 444126777;
        public const UInt32 SND_DF_PL0000_SE_LIGHT_SWITCH_ON_PL = 1101413046;
        public const UInt32 SND_DF_PL0000_SE_LIGHT_SWITCH_OFF_PL = 3462984745;
        public const UInt32 SND_MOT_PL0000_SE_TOUCH_CLOTH = 2910773326;
        public const UInt32 SND_MOT_PL0000_SE_TOUCH_WOOD = 3534205706;
        public const UInt32 SND_MOT_PL0000_SE_TOUCH_METAL = 3559310727;
        public const UInt32 SND_MOT_PL_SE_WALL_TOUCH = 1317570051;
        /// <summary>
        /// Same name and value as the Obsolete field in PL0000_MTF. Reference this class to get
        /// 3622306 without a warning.
        /// </summary>
        public const UInt32 SND_DF_PL0000_MTF_HAND_TOUCH = 3622306;
        public const UInt32 SND_DF_PL0000_MTF_HAND_TOUCH_DOOR = 2171420221;
        public const UInt32 SND_MOT_PL0000_WP1010_PICKUP = 2811778090;
        public const UInt32 SND_MOT_PL0000_CODEX_SCAN_START = 3870945285;
        /// <summary>
        /// The LOOP and STOP_..._LOOP IDs are separate values, and nothing here links them. The
        /// same holds for the BLOOD_DROP and LEG_RECOVERY pairs below.
        /// </summary>
        public const UInt32 SND_MOT_PL0000_CODEX_SCAN_SCANIG_LOOP = 1214630619;
        public const UInt32 SND_MOT_STOP_PL0000_CODEX_SCAN_SCANIG_LOOP = 3027975491;
        public const UInt32 SND_MOT_PL0000_CODEX_SCAN_END = 3238786361;
        public const UInt32 SND_MOT_PL0000_DMG_SLASH_LEG = 1967615399;
        public const UInt32 SND_MOT_PL_SE_LIGHT_SWITCH_ON_PL = 895451119;
        public const UInt32 SND_MOT_PL_SE_LIGHT_SWITCH_OFF_PL = 3496073167;
        public const UInt32 SND_MOT_PL_SE_BREAK_ARM = 689048036;
        public const UInt32 SND_MOT_PL_SE_BREAK_NECK = 3021831668;
        public const UInt32 SND_MOT_PL0000_DMG_BLOOD_DROP = 1824125679;
        public const UInt32 SND_MOT_STOP_PL0000_DMG_BLOOD_DROP = 837278356;
        public const UInt32 SND_MOT_PL0000_SE_LEG_SET = 1810416866;
        public const UInt32 SND_MOT_PL0000_SE_LEG_RECOVERY = 959828636;
        public const UInt32 SND_MOT_STOP_PL0000_SE_LEG_RECOVERY = 2618469286;
        public const UInt32 SND_MOT_PL_SE_PROP_CATCHED = 2387753667;
        public const UInt32 SND_MOT_PL0000_SE_BODY_HIT = 3986772294;
        public const UInt32 SND_MOT_PL0000_SE_HAND_SCRATCH = 4189543677;
        /// <summary>
        /// The active CODEX_ERROR uses the FSM prefix. The SND_AUTO_ variant just after it is
        /// Obsolete and holds a different value.
        /// </summary>
        public const UInt32 SND_FSM_PL0000_CODEX_ERROR = 1604251126;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_AUTO_PL0000_CODEX_ERROR = 4060579181;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL0000_SE_MVMT_CLOTH_STAND_UP = 1181164999;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 PL_MVNT_CLOTHES_ATK = 35837741;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL0000_SE_WALL_TOUCH = 2221682255;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL0000_SE_SM0194_TOUCH = 2469067266;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_DF_PL0000_SE_WALL_TOUCH = 3240539592;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 PL_MVNT_CLOTHES_PANTS = 309845309;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 PL_MVNT_CLOTHES_WEAR = 1154713669;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 PL0000_SE_MVNT_WALK = 2061534974;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 PL0000_SE_MVNT_RUN = 4098639500;
        /// <summary>
        /// This Obsolete field has no side suffix. The active _R and _L TOUCH_WOOD fields above
        /// carry their own values.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL_SE_TOUCH_WOOD = 300509442;
    }

    /// <summary>
    /// Twenty-eight active IDs, then eleven Obsolete ones, most of them breath variants by name.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_PL0000_V : TRIGGER_BASE {
        public const UInt32 SND_MOT_PL_V_DMG_S = 1480908325;
        public const UInt32 SND_MOT_PL_V_DMG_M = 55217739;
        public const UInt32 SND_MOT_PL_V_DMG_BREATH = 3437349939;
        public const UInt32 SND_MOT_PL_V_DMG_STRUGGLE = 1019860502;
        public const UInt32 SND_MOT_PL_V_GRAPPLE_DMG = 367007993;
        public const UInt32 SND_MOT_PL_V_GRAPPLE_MOVE = 2802220645;
        public const UInt32 SND_MOT_PL_V_GRAPPLE_SHORT = 4178687061;
        public const UInt32 SND_MOT_PL_V_SURPRISE = 3546537608;
        public const UInt32 SND_MOT_PL_V_ATK_S_SW = 2952060199;
        public const UInt32 SND_MOT_PL_V_ATK_S_BATTLE = 596628025;
        public const UInt32 SND_MOT_PL_V_BREATH_TIRED = 3809951342;
        public const UInt32 SND_MOT_PL_V_BREATH_PAIN = 448270184;
        public const UInt32 SND_MOT_PL_V_DEATH_ROAR = 1544160693;
        public const UInt32 SND_MOT_PL_V_DEATH_END = 1295661741;
        public const UInt32 SND_MOT_PL_V_ACT_PUSH_START = 1026324850;
        public const UInt32 SND_MOT_PL_V_ACT_PUSH_END = 1939052371;
        /// <summary>
        /// These two fields form a start/stop pair by name only, with unrelated values. The
        /// Obsolete DF_PLAY_PL_V_BREATH at the end of the class is a third, separate value.
        /// </summary>
        public const UInt32 SND_DF_PL_V_BREATH = 3858308749;
        public const UInt32 SND_DF_STOP_PL_V_BREATH = 3451147929;
        public const UInt32 SND_MOT_PL_V_BREATH_IDLE_WEAK = 3802577150;
        public const UInt32 SND_MOT_PL_V_BREATH_LADDER = 1144845884;
        public const UInt32 SND_MOT_PL_V_GUARD = 3338721245;
        /// <summary>
        /// The active ACT_LANDING and ACT_CLIMB fields use the PL_ prefix. The PL0000_ versions
        /// near the end of the class are Obsolete and hold other values.
        /// </summary>
        public const UInt32 SND_MOT_PL_V_ACT_LANDING = 973764339;
        public const UInt32 SND_MOT_PL_V_ACT_CLIMB = 402218999;
        public const UInt32 SND_MOT_PL_V_WAKE_UP_01 = 3618666622;
        public const UInt32 SND_MOT_PL_V_WAKE_UP_02 = 919308019;
        public const UInt32 SND_MOT_PL0000_V_DMG_FEAR = 3199815624;
        public const UInt32 SND_MOT_PL0000_V_DMG_LIFT_UP = 774470663;
        public const UInt32 SND_MOT_PL0000_V_BREATH_FEAR = 1289315011;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL_V_BREATH_IDLE = 338671113;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL_V_BREATH_WALK = 141784468;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL_V_BREATH_RUN = 2692044898;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_STOP_PL_V_BREATH_ALL = 3388220763;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL_V_BREATH_WALK_WEAK = 2745547565;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL_V_BREATH_RUN_WEAK = 2556637321;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL0000_V_BREATH_WALK_WEAK = 1131681229;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL0000_V_BREATH_RUN_WEAK = 1123098787;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL0000_V_ACT_LANDING = 369620915;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_MOT_PL0000_V_ACT_CLIMB = 910123966;
        [Obsolete("この Trigger ID は削除予定です")]
        public const UInt32 SND_DF_PLAY_PL_V_BREATH = 1521066924;
    }

    /// <summary>
    /// Holds ten dialogue IDs, none of them Obsolete. The brace on its own line changes nothing.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_PL0000_V_DIALOGUE : TRIGGER_BASE
    {
        public const UInt32 SND_MSG_VOICE_S0110_0110_010 = 3663251946;
        public const UInt32 SND_MSG_VOICE_S0110_0110_030 = 2804133233;
        public const UInt32 SND_MSG_VOICE_S0110_0110_050 = 783042848;
        public const UInt32 SND_MSG_VOICE_S0110_0110_080 = 298871375;
        public const UInt32 SND_MSG_VOICE_S0110_0210_110 = 3690565088;
        public const UInt32 SND_MSG_VOICE_S0110_0210_130 = 3580149620;
        public const UInt32 SND_MSG_VOICE_S0110_0210_440 = 4230982245;
        public const UInt32 SND_MSG_VOICE_S0110_0320_040 = 4257501650;
        public const UInt32 SND_MSG_VOICE_S0110_0810_020 = 2242113956;
        /// <summary>
        /// This field follows 0810_020 even though its suffix is lower. Field order has no effect,
        /// because each constant is reached by name and compiled to its own value.
        /// </summary>
        public const UInt32 SND_MSG_VOICE_S0110_0320_006 = 2928237068;
    }
}
