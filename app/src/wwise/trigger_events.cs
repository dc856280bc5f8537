namespace app.wwise
{
    /// <summary>
    /// Event IDs for the S0110 environment set: lighting, looping ambience beds and one-shot scene
    /// sounds. Every value is a uint, and several exceed int.MaxValue (for example 4221103034), so
    /// narrowing them to int would make them negative and they would no longer match the sound
    /// bank. Because these are const fields, callers compile the number into their own code. A
    /// changed value only reaches callers once they are rebuilt.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_S0110_ENV : TRIGGER_BASE
    {
        /// <summary>S0110_LIGHTING</summary>
        public const uint SND_CLIP_S0110_LIGHTING = 1576319012;
        /// <summary>SND_AUTO_AMB_BASE_BASEMENT_LP</summary>
        public const uint SND_AUTO_AMB_BASE_BASEMENT_LP = 2504513287;
        /// <summary>SND_AUTO_AMB_BASE_OPEN_SPEACE_LP</summary>
        public const uint SND_AUTO_AMB_BASE_OPEN_SPEACE_LP = 1218239767;
        /// <summary>SND_AUTO_AMB_INNER_SPEACE_LP</summary>
        public const uint SND_AUTO_AMB_INNER_SPEACE_LP = 3561191402;
        /// <summary>SND_AUTO_AMB_KITCHEN_LP</summary>
        public const uint SND_AUTO_AMB_KITCHEN_LP = 2113872781;
        /// <summary>SND_AUTO_GLASS_WIND_A_LP</summary>
        public const uint SND_AUTO_GLASS_WIND_A_LP = 501498023;
        /// <summary>SND_AUTO_INSECT_CLICKS_A</summary>
        public const uint SND_AUTO_INSECT_CLICKS_A = 4221103034;
        /// <summary>SND_AUTO_INSECT_CLICKS_B_LP</summary>
        public const uint SND_AUTO_INSECT_CLICKS_B_LP = 1992233352;
        /// <summary>SND_AUTO_INSECT_CLICKS_C_LP</summary>
        public const uint SND_AUTO_INSECT_CLICKS_C_LP = 3184710885;
        /// <summary>SND_AUTO_INSECT_CLICKS_D_LP</summary>
        public const uint SND_AUTO_INSECT_CLICKS_D_LP = 3478490001;
        /// <summary>SND_AUTO_METAL_CREAKS_A_LP</summary>
        public const uint SND_AUTO_METAL_CREAKS_A_LP = 1288895392;
        /// <summary>SND_AUTO_METAL_CREAKS_B_LP</summary>
        public const uint SND_AUTO_METAL_CREAKS_B_LP = 3047168608;
        /// <summary>SND_AUTO_METAL_CREAKS_C_LP</summary>
        public const uint SND_AUTO_METAL_CREAKS_C_LP = 3498372306;
        /// <summary>SND_AUTO_METAL_CREAKS_D_LP</summary>
        public const uint SND_AUTO_METAL_CREAKS_D_LP = 4171366149;
        /// <summary>SND_AUTO_SHACK_WIND_A_LP</summary>
        public const uint SND_AUTO_SHACK_WIND_A_LP = 3074345374;
        /// <summary>SND_AUTO_SHACK_WIND_B</summary>
        public const uint SND_AUTO_SHACK_WIND_B = 306173408;
        /// <summary>SND_AUTO_SNAKE_HISSES_LP</summary>
        public const uint SND_AUTO_SNAKE_HISSES_LP = 1814429767;
        /// <summary>SND_AUTO_WIND_INTERIOR_WITH_HEAVY_RATTLE</summary>
        public const uint SND_AUTO_WIND_INTERIOR_WITH_HEAVY_RATTLE = 4006588770;
        /// <summary>SND_AUTO_WINDMILL_WIND_LP</summary>
        public const uint SND_AUTO_WINDMILL_WIND_LP = 3122242083;
        /// <summary>SND_AUTO_WINDOW_SLAP_WITH_WIND</summary>
        public const uint SND_AUTO_WINDOW_SLAP_WITH_WIND = 2597984046;
        /// <summary>SND_AUTO_WOOD_CREAK_A_LP</summary>
        public const uint SND_AUTO_WOOD_CREAK_A_LP = 2092020096;
        /// <summary>SND_AUTO_WOOD_CREAK_B_LP</summary>
        public const uint SND_AUTO_WOOD_CREAK_B_LP = 3251661751;
        /// <summary>SND_AUTO_WOOD_CREAK_C_LP</summary>
        public const uint SND_AUTO_WOOD_CREAK_C_LP = 2015000308;
        /// <summary>SND_AUTO_WOOD_CREAK_D_LP</summary>
        public const uint SND_AUTO_WOOD_CREAK_D_LP = 1339890856;
        /// <summary>SND_AUTO_WOOD_CREAK_E_LP</summary>
        public const uint SND_AUTO_WOOD_CREAK_E_LP = 2337767381;
        /// <summary>SND_AUTO_WATER_DROP_02_LP</summary>
        public const uint SND_AUTO_WATER_DROP_02_LP = 567173987;
        /// <summary>SND_AUTO_S0110_CRACK_GLASS</summary>
        public const uint SND_AUTO_S0110_CRACK_GLASS = 738983906;
        /// <summary>SND_AUTO_S0110_HIT_METAL_01</summary>
        public const uint SND_AUTO_S0110_HIT_METAL_01 = 2340755276;
        /// <summary>SND_AUTO_S0110_DROP_BLOOD_LP</summary>
        public const uint SND_AUTO_S0110_DROP_BLOOD_LP = 2798676524;
        /// <summary>SND_AUTO_S0110_HOWLING_WIND_A_LP</summary>
        public const uint SND_AUTO_S0110_HOWLING_WIND_A_LP = 1804423347;
        /// <summary>SND_AUTO_S0110_HOWLING_WIND_B_LP</summary>
        public const uint SND_AUTO_S0110_HOWLING_WIND_B_LP = 1975007354;
        /// <summary>SND_AUTO_S0110_RATTLES_WOOD_WINDOW_01</summary>
        public const uint SND_AUTO_S0110_RATTLES_WOOD_WINDOW_01 = 2724615887;
        /// <summary>SND_AUTO_S0110_TANK_DRAIN_PIPE_GURGLE_01</summary>
        public const uint SND_AUTO_S0110_TANK_DRAIN_PIPE_GURGLE_01 = 1295684208;
        /// <summary>SND_AUTO_S0110_TIRE_DROP_01</summary>
        public const uint SND_AUTO_S0110_TIRE_DROP_01 = 1510566039;
        /// <summary>SND_AUTO_S0110_TOTAN_RATTLE_A_01</summary>
        public const uint SND_AUTO_S0110_TOTAN_RATTLE_A_01 = 3176704147;
        /// <summary>SND_AUTO_S0110_TOTAN_RATTLE_B_01</summary>
        public const uint SND_AUTO_S0110_TOTAN_RATTLE_B_01 = 3093969365;
        /// <summary>SND_AUTO_S0110_WATER_LAPS_LP</summary>
        public const uint SND_AUTO_S0110_WATER_LAPS_LP = 1868493864;
        /// <summary>SND_AUTO_S0110_WIND_AGAINST_LP</summary>
        public const uint SND_AUTO_S0110_WIND_AGAINST_LP = 1905109027;
        /// <summary>SND_AUTO_S0110_MED_WIND_BLOWING_01</summary>
        public const uint SND_AUTO_S0110_MED_WIND_BLOWING_01 = 1140067523;
        /// <summary>SND_AUTO_S0110_RAIN_INDOOR_A_LP</summary>
        public const uint SND_AUTO_S0110_RAIN_INDOOR_A_LP = 1477416154;
        /// <summary>SND_AUTO_S0110_RAIN_INDOOR_B_LP</summary>
        public const uint SND_AUTO_S0110_RAIN_INDOOR_B_LP = 3511984423;
        /// <summary>SND_AUTO_S0110_RAIN_INDOOR_C_LP</summary>
        public const uint SND_AUTO_S0110_RAIN_INDOOR_C_LP = 3378192402;
        /// <summary>SND_AUTO_S0110_THUNDER_STRIKING_01</summary>
        public const uint SND_AUTO_S0110_THUNDER_STRIKING_01 = 174307680;
        /// <summary>SND_AUTO_S0110_WIND_BARN_LP</summary>
        public const uint SND_AUTO_S0110_WIND_BARN_LP = 2634734870;
        /// <summary>SND_AUTO_S0110_WIND_INTERIOR_WHISTLES_AND_HEAVY_RATTLES_01</summary>
        public const uint SND_AUTO_S0110_WIND_INTERIOR_WHISTLES_AND_HEAVY_RATTLES_01 = 305110911;
        /// <summary>SND_AUTO_SM0114_FLAPPING_CURTAIN_L</summary>
        public const uint SND_AUTO_SM0114_FLAPPING_CURTAIN_L = 133514153;
        /// <summary>SND_AUTO_SM0114_FLAPPING_CURTAIN_S</summary>
        public const uint SND_AUTO_SM0114_FLAPPING_CURTAIN_S = 77068017;
    }

    /// <summary>
    /// Object-interaction event IDs used in S0110: refrigerator doors and motor loop, tape and
    /// video handling, and the chain-cutting steps. The _LP entries name looping events. The shown
    /// code has no matching stop entry for them in this class, so whatever starts a loop here has
    /// to end it some other way.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_S0110_LVD_LIB : TRIGGER_BASE
    {
        /// <summary>S0110 RKfS h[USB[v hA</summary>
        public const uint SND_MOT_SM0097_REFRIGERATOR_UPPER_DOOR_OPEN = 4240630507;
        /// <summary>S0110 RKfS h[USB[v </summary>
        public const uint SND_MOT_SM0097_REFRIGERATOR_UPPER_DOOR_CLOSE = 513141279;
        /// <summary>SND_MOT_SM0097_REFRIGERATOR_RUNNING_LP</summary>
        public const uint SND_MOT_SM0097_REFRIGERATOR_RUNNING_LP = 823554338;
        /// <summary>S0110 RKfS h[nh A</summary>
        public const uint SND_MOT_SM0097_REFRIGERATOR_LOWER_DOOR_OPEN = 3371734321;
        /// <summary>S0110 RKfS h[nh </summary>
        public const uint SND_MOT_SM0097_REFRIGERATOR_LOWER_DOOR_CLOSE = 4081504783;
        /// <summary>S0110жB[v </summary>
        public const uint SND_MOT_SM0120_PICKUP_TAPE = 1703500200;
        /// <summary>S0110Bfiݏo</summary>
        public const uint SND_MOT_SM0120_VIDEO_TAPE_EJECT_FROM_CAMCORDER = 261026043;
        /// <summary>S0110i</summary>
        public const uint SND_MOT_SM0121_PUSH_PLAY = 491735164;
        /// <summary>S0110~</summary>
        public const uint SND_MOT_SM0121_PUSH_STOP = 4217437875;
        /// <summary>S0110r[^ドロ」</summary>
        public const uint SND_MOT_SM0121_VIDEO_LOADING = 769309393;
        /// <summary>S0110r[EWFN g o</summary>
        public const uint SND_MOT_SM0121_VIDEO_EJECT = 1047020431;
        /// <summary>S0110r[Bo</summary>
        public const uint SND_MOT_SM0121_TAKE_OUT_VIDEO = 975225373;
        /// <summary>SND_MOT_SM0100_OPEN</summary>
        public const uint SND_MOT_SM0100_OPEN = 3406533746;
        /// <summary>SND_MOT_SM0100_CLOSE</summary>
        public const uint SND_MOT_SM0100_CLOSE = 3041474550;
        /// <summary>SND_MOT_SM0116_ON</summary>
        public const uint SND_MOT_SM0116_ON = 2897173007;
        /// <summary>SND_MOT_SM0116_OFF</summary>
        public const uint SND_MOT_SM0116_OFF = 3101682988;
        /// <summary>SND_MOT_SM0216_CUT_CHAIN_WITH_CHAIN_CUTTER</summary>
        public const uint SND_MOT_SM0216_CUT_CHAIN_WITH_CHAIN_CUTTER = 370149711;
        /// <summary>SND_MOT_SM0216_PULL_CHAIN</summary>
        public const uint SND_MOT_SM0216_PULL_CHAIN = 543494654;
        /// <summary>SND_MOT_SM0216_CUT_A</summary>
        public const uint SND_MOT_SM0216_CUT_A = 2028001556;
        /// <summary>SND_MOT_SM0216_CUT_B</summary>
        public const uint SND_MOT_SM0216_CUT_B = 1706642164;
    }

    /// <summary>
    /// Dialogue event IDs for S0110. The numeric suffix groups lines by section and line within it,
    /// for example 0510_010 through 0510_040, then 0810_040. New lines should follow the same
    /// naming so the generated names stay sortable.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_S0110_V_DIALOGUE : TRIGGER_BASE
    {
        /// <summary>@iCO</summary>
        public const uint SND_MSG_VOICE_S0110_0510_010 = 1179359058;
        /// <summary>@n</summary>
        public const uint SND_MSG_VOICE_S0110_0510_020 = 3986802171;
        /// <summary>Y</summary>
        public const uint SND_MSG_VOICE_S0110_0510_030 = 3075671974;
        /// <summary>@ky</summary>
        public const uint SND_MSG_VOICE_S0110_0510_040 = 2201046283;
        /// <summary>V@_@lk邩m</summary>
        public const uint SND_MSG_VOICE_S0110_0810_040 = 1463266085;
    }

    /// <summary>
    /// Scene start and end markers for chapter 0. Every SETSTATE class in this file carries the
    /// same two values, so a listener cannot tell which chapter fired from the ID alone. It has to
    /// know which class or context it used.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_CHAPTER0 : TRIGGER_BASE
    {
        /// <summary>
        /// Same value as DF_SCENE_START in every other SETSTATE class in this file. Changing it in
        /// one class alone would make that scene's start differ from all others.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Same value as DF_SCENE_END in every other SETSTATE class. Keep it paired with
        /// DF_SCENE_START so that each start has a matching end.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Chapter 1 scene markers. The values are identical to chapter 0 and the other SETSTATE
    /// classes.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_CHAPTER1 : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Scene markers for the chapter 1 trial. They reuse the shared start and end IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_CHAPTER1_TRIAL : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Chapter 3 scene markers, using the shared start and end IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_CHAPTER3 : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Scene markers for CHAPTER3_1, using the shared start and end IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_CHAPTER3_1 : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Chapter 4 scene markers, using the shared start and end IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_CHAPTER4 : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Scene markers for the chapter 1 bonus, using the shared start and end IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_CHP1_BONUS : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Scene markers for FF000, using the shared start and end IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_FF000 : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Scene markers for FF030, using the shared start and end IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_FF030 : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Scene markers for FF040, using the shared start and end IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_FF040 : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Scene markers for FF050, using the shared start and end IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_FF050 : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Main menu scene markers. They use the same start and end IDs as the chapters, so entering
    /// the menu sends the same start event as entering a chapter.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SETSTATE_MAIN_MENU : TRIGGER_BASE
    {
        /// <summary>
        /// Shared start ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_START = 4256684920;
        /// <summary>
        /// Shared end ID, the same in every SETSTATE class.
        /// </summary>
        public const uint DF_SCENE_END = 3826062624;
    }

    /// <summary>
    /// Main door event IDs for SM0001. The generic SND_DF_SM_DOOR_* entries here are live, yet the
    /// same names and values are marked obsolete in TRIGGER_SND_EVENTLIST_SM0001_UNIQUE. Whether a
    /// caller gets a warning depends on which class it names, not on the number. The entries marked
    /// obsolete at the end produce compiler warnings only, not errors, so existing callers still
    /// build and still send these IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0001 : TRIGGER_BASE
    {
        /// <summary>SM DOOR : main door : locked</summary>
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582;
        /// <summary>SM DOOR : main door : close quick</summary>
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287;
        /// <summary>SM DOOR : main door : close slow</summary>
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335;
        /// <summary>SM DOOR : main door : creak fast</summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099;
        /// <summary>SM DOOR : main door : creak slow</summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461;
        /// <summary>SM DOOR : main door : creak stop</summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905;
        /// <summary>SM DOOR : main door : insert key</summary>
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345;
        /// <summary>SM DOOR : main door : knock : L</summary>
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005;
        /// <summary>SM DOOR : main door : knock : M</summary>
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643;
        /// <summary>SM DOOR : main door : knock : S</summary>
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604;
        /// <summary>SM DOOR : main door : open knob</summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293;
        /// <summary>SM DOOR : main door : open lock</summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122;
        /// <summary>SM DOOR : main door : open quick</summary>
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087;
        /// <summary>SM DOOR : main door : open slow</summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848;
        /// <summary>SM DOOR : main door : pull out key</summary>
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578;
        /// <summary>SM DOOR : main door : release knob</summary>
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428;
        /// <summary>SM DOOR : main door : lock check</summary>
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805;
        /// <summary>FSM SM0001</summary>
        public const uint SND_FSM_SM0001_DOOR_KNOCK = 2715061636;
        /// <summary>SM0001</summary>
        public const uint SND_MOT_SM0001_DOOR_CREAK_OPEN_THE_FIRST_DOOR = 2327150983;
        /// <summary>SM0001</summary>
        public const uint SND_MOT_SM0001_DOOR_OPEN_THE_FIRST_DOOR = 3740408720;
        /// <summary>kh</summary>
        public const uint SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC = 1077089889;
        /// <summary>kh</summary>
        public const uint SND_MOT_SM_SE_DOOR_FATHER_HANDS_OPEN = 4158338879;
        /// <summary>@h[s</summary>
        public const uint SND_MOT_SM_SE_DOOR_FATHER_KICK_OPEN = 3262627123;
        /// <summary>SM DOOR : main door : auto close creak short</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880;
        /// <summary>SM DOOR : main door : auto close creak long</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466;
        /// <summary>SM DOOR : main door : auto close</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789;
        /// <summary>SM DOOR : main door : se  : knock : stop</summary>
        public const uint SND_DF_SM0001_LVD_DOOR_KNOCK_STOP = 1923275494;
        /// <summary>SM0001SE</summary>
        public const uint SND_MOT_SM0001_SE_DOOR_CREAK_FAST = 1748177200;
        /// <summary>SM0001SE</summary>
        public const uint SND_MOT_STOP_SM0001_SE_DOOR_CREAK_SLOW = 1400526599;
        /// <summary>SM0001SE</summary>
        public const uint SND_MOT_STOP_SM0001_SE_DOOR_CREAK_STOP = 1221743379;
        /// <summary>SM DOOR : main door : auto close soft</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379;
        /// <summary>SM0001</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0001_DOOR_CREAK_SLOW = 2741245007;
        /// <summary>SM0001</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0001_DOOR_OPEN_SLOW = 2117363706;
        /// <summary>SM0001</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_SM0001_DOOR_OPEN = 3792594565;
        /// <summary>SM0001</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_DOOR_CREAK_SLOW = 1794786051;
        /// <summary>SM0001</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_DOOR_OPEN_SLOW = 2969260551;
        /// <summary>SM0001</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_AUTOMATIC = 2639524212;
    }

    /// <summary>
    /// Positional variants of the main door events. Each action has a POSITION_A and a POSITION_B
    /// entry with its own ID, so picking the wrong suffix plays a different event rather than
    /// failing. The two lists hold the same eleven actions in the same order. Add or remove entries
    /// in pairs to keep them matched.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0001_BASIC : TRIGGER_BASE
    {
        /// <summary>SM DOOR : main door : locked : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_A = 1521819894;
        /// <summary>SM DOOR : main door : creak fast : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_A = 3889821541;
        /// <summary>SM DOOR : main door : creak slow : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156;
        /// <summary>SM DOOR : main door : creak stop : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665;
        /// <summary>SM DOOR : main door : open knob : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469;
        /// <summary>SM DOOR : main door : open slow : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_A = 3671334172;
        /// <summary>SM DOOR : main door : auto close creak short : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_A = 32983411;
        /// <summary>SM DOOR : main door : auto close creak long : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_A = 3245499690;
        /// <summary>SM DOOR : main door : auto close : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_A = 746160406;
        /// <summary>SM DOOR : main door : auto close soft : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_A = 1430540343;
        /// <summary>SM DOOR : main door : open lock : POSITION_A</summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_A = 345409329;
        /// <summary>SM DOOR : main door : locked : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_LOCKED_POSITION_B = 16373081;
        /// <summary>SM DOOR : main door : creak fast : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_CREAK_FAST_POSITION_B = 1522548129;
        /// <summary>SM DOOR : main door : creak slow : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481;
        /// <summary>SM DOOR : main door : creak stop : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773;
        /// <summary>SM DOOR : main door : open knob : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023;
        /// <summary>SM DOOR : main door : open slow : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_OPEN_SLOW_POSITION_B = 61720731;
        /// <summary>SM DOOR : main door : auto close creak short : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT_POSITION_B = 146442958;
        /// <summary>SM DOOR : main door : auto close creak long : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG_POSITION_B = 2270091926;
        /// <summary>SM DOOR : main door : auto close : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_POSITION_B = 49093945;
        /// <summary>SM DOOR : main door : auto close soft : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT_POSITION_B = 467229781;
        /// <summary>SM DOOR : main door : open lock : POSITION_B</summary>
        public const uint SND_DF_SM_DOOR_OPEN_LOCK_POSITION_B = 2559150546;
    }

    /// <summary>
    /// The SM0001 events specific to this door, with the same values as their namesakes in
    /// TRIGGER_SND_EVENTLIST_SM0001. The generic door events are kept here only as obsolete entries
    /// with unchanged values. Callers are steered toward the positional IDs in SM0001_BASIC, and
    /// until they move, the obsolete IDs still send the old events.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0001_UNIQUE : TRIGGER_BASE
    {

        /// <summary>FSM SM0001</summary>
        public const uint SND_FSM_SM0001_DOOR_KNOCK = 2715061636;
        /// <summary>SM0001</summary>
        public const uint SND_MOT_SM0001_DOOR_CREAK_OPEN_THE_FIRST_DOOR = 2327150983;
        /// <summary>SM0001</summary>
        public const uint SND_MOT_SM0001_DOOR_OPEN_THE_FIRST_DOOR = 3740408720;
        /// <summary>kh</summary>
        public const uint SND_FSM_SM_SE_DOOR_OPEN_AUTOMATIC = 1077089889;
        /// <summary>kh</summary>
        public const uint SND_MOT_SM_SE_DOOR_FATHER_HANDS_OPEN = 4158338879;
        /// <summary>@h[s</summary>
        public const uint SND_MOT_SM_SE_DOOR_FATHER_KICK_OPEN = 3262627123;
        /// <summary>SM DOOR : main door : se  : knock : stop</summary>
        public const uint SND_DF_SM0001_LVD_DOOR_KNOCK_STOP = 1923275494;

        /// <summary>SM DOOR : main door : locked</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_LOCKED = 1944120582;
        /// <summary>SM DOOR : main door : close quick</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287;
        /// <summary>SM DOOR : main door : close slow</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335;
        /// <summary>SM DOOR : main door : creak fast</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099;
        /// <summary>SM DOOR : main door : creak slow</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461;
        /// <summary>SM DOOR : main door : creak stop</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905;
        /// <summary>SM DOOR : main door : insert key</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345;
        /// <summary>SM DOOR : main door : knock : L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005;
        /// <summary>SM DOOR : main door : knock : M</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643;
        /// <summary>SM DOOR : main door : knock : S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604;
        /// <summary>SM DOOR : main door : open knob</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293;
        /// <summary>SM DOOR : main door : open lock</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122;
        /// <summary>SM DOOR : main door : open quick</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087;
        /// <summary>SM DOOR : main door : open slow</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848;
        /// <summary>SM DOOR : main door : pull out key</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578;
        /// <summary>SM DOOR : main door : release knob</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428;
        /// <summary>SM DOOR : main door : lock check</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805;
        /// <summary>SM DOOR : main door : auto close creak short</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880;
        /// <summary>SM DOOR : main door : auto close creak long</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466;
        /// <summary>SM DOOR : main door : auto close</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789;
        /// <summary>SM0001SE</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0001_SE_DOOR_CREAK_FAST = 1748177200;
        /// <summary>SM0001SE</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_STOP_SM0001_SE_DOOR_CREAK_SLOW = 1400526599;
        /// <summary>SM0001SE</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_STOP_SM0001_SE_DOOR_CREAK_STOP = 1221743379;
        /// <summary>SM DOOR : main door : auto close soft</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_DOOR_AUTO_CLOSE_SOFT = 882662379;
    }

    /// <summary>
    /// Event IDs for the SM0003 grab, two tear-off variants and fall. TEAROFF_A and TEAROFF_B are
    /// distinct events, not aliases.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0003 : TRIGGER_BASE
    {
        /// <summary>SM0003</summary>
        public const uint SND_MOT_SM0003_GRAB = 3996613319;
        /// <summary>SM0003</summary>
        public const uint SND_MOT_SM0003_TEAROFF_A = 3835090538;
        /// <summary>SM0003</summary>
        public const uint SND_MOT_SM0003_TEAROFF_B = 203105607;
        /// <summary>SM0003</summary>
        public const uint SND_MOT_SM0003_FALL = 984356532;
    }

    /// <summary>
    /// SM0009 open and close, plus the sink faucet. SINK_FAUCET_OPEN_LP starts a loop, and
    /// STOP_SM0009_SINK_FAUCET_OPEN_LP is the separate event that ends it. Anything that posts the
    /// loop needs a path that posts the stop, or the sound keeps running.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0009 : TRIGGER_BASE
    {
        /// <summary>SM0009</summary>
        public const uint SND_MOT_SM0009_OPEN = 1269994136;
        /// <summary>SM0009</summary>
        public const uint SND_MOT_SM0009_CLOSE = 432966553;
        /// <summary>m[pvρ</summary>
        public const uint SND_MOT_SM0009_SINK_FAUCET_CLOSE = 1832792487;
        /// <summary>m[sρAidj</summary>
        public const uint SND_MOT_SM0009_SINK_FAUCET_OPEN_LP = 3113476942;
        /// <summary>m[sρASg</summary>
        public const uint SND_MOT_STOP_SM0009_SINK_FAUCET_OPEN_LP = 2382047;
    }

    /// <summary>
    /// Generic physics impact, roll and slide IDs for SM0025, in L, M and S size steps. The same
    /// names and values appear as obsolete in SM0029 and SM0045, so only references made through
    /// this class compile without a warning.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0025 : TRIGGER_BASE
    {
        /// <summary>SM | Collide L</summary>
        public const uint SND_PHY_SM_COLLIDE_L = 4040652924;
        /// <summary>SM | Collide M</summary>
        public const uint SND_PHY_SM_COLLIDE_M = 1249536079;
        /// <summary>SM | Collide S</summary>
        public const uint SND_PHY_SM_COLLIDE_S = 1145421990;
        /// <summary>SM | Roll Vertical L</summary>
        public const uint SND_PHY_SM_ROLL_VERTICAL_L = 1359935561;
        /// <summary>SM | Roll Vertical S</summary>
        public const uint SND_PHY_SM_ROLL_VERTICAL_S = 3589918959;
        /// <summary>SM | Slide L</summary>
        public const uint SND_PHY_SM_SLIDE_L = 2440130466;
        /// <summary>SM | Slide S</summary>
        public const uint SND_PHY_SM_SLIDE_S = 1055225001;
    }

    /// <summary>
    /// Physics IDs for SM0029 using the SE family. SND_PHY_SM_BREAK is live with its own value, and
    /// SND_DF_SM_SE_BREAK is the obsolete entry, with a different value. Swapping them changes the
    /// event that plays, not just the warning. The obsolete generic SM entries share values with
    /// SM0025, where they are still live.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0029 : TRIGGER_BASE
    {
        /// <summary>SM | SE | Collide L</summary>
        public const uint SND_PHY_SM_SE_COLLIDE_L = 1497103114;
        /// <summary>SM | SE | Collide M</summary>
        public const uint SND_PHY_SM_SE_COLLIDE_M = 3679463115;
        /// <summary>SM | SE | Collide S</summary>
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128;
        /// <summary>SM | SE | Roll Horizontal L</summary>
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L = 372623027;
        /// <summary>SM | SE | Roll Horizontal S</summary>
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S = 4196950111;
        /// <summary>SM | SE | Roll Vertical L</summary>
        public const uint SND_PHY_SM_SE_ROLL_VERTICAL_L = 888012821;
        /// <summary>SM | SE | Roll Vertical S</summary>
        public const uint SND_PHY_SM_SE_ROLL_VERTICAL_S = 1331050601;
        /// <summary>SM | SE | Slide L</summary>
        public const uint SND_PHY_SM_SE_SLIDE_L = 3511168102;
        /// <summary>SM | SE | Slide S</summary>
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640;
        /// <summary>SM | SE | Break</summary>
        public const uint SND_PHY_SM_BREAK = 2012176857;
        /// <summary>SM | SE | Parts | Collide L</summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_L = 1220218162;
        /// <summary>SM | SE | Parts | Collide S</summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S = 1933421599;
        /// <summary>SM | SE | Parts | Roll L</summary>
        public const uint SND_PHY_SM_SE_PARTS_ROLL_L = 1127833893;
        /// <summary>SM | SE | Parts | Roll S</summary>
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S = 847563860;
        /// <summary>SM | SE | Parts | Slide L</summary>
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_L = 2288482253;
        /// <summary>SM | SE | Parts | Slide S</summary>
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S = 1223882069;

        /// <summary>SM | SE | Break</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_DF_SM_SE_BREAK = 2588460047;
        /// <summary>SM | Collide L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_COLLIDE_L = 4040652924;
        /// <summary>SM | Collide M</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_COLLIDE_M = 1249536079;
        /// <summary>SM | Collide S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_COLLIDE_S = 1145421990;
        /// <summary>SM | Roll Horizontal L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_HORIZONTAL_L = 3241575592;
        /// <summary>SM | Roll Horizontal S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_HORIZONTAL_S = 2411832174;
        /// <summary>SM | Roll Vertical L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_VERTICAL_L = 1359935561;
        /// <summary>SM | Roll Vertical S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_VERTICAL_S = 3589918959;
        /// <summary>SM | Slide L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SLIDE_L = 2440130466;
        /// <summary>SM | Slide S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SLIDE_S = 1055225001;
        /// <summary>SM | Parts | Collide L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_L = 871324616;
        /// <summary>SM | Parts | Collide S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S = 446121677;
        /// <summary>SM | Parts | Roll L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_ROLL_L = 504835996;
        /// <summary>SM | Parts | Roll S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_ROLL_S = 1568610804;
        /// <summary>SM | Parts | Slide L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_SLIDE_L = 597260593;
        /// <summary>SM | Parts | Slide S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_SLIDE_S = 35185006;
    }

    /// <summary>
    /// SM0037 basket attack and sway physics event IDs.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0037 : TRIGGER_BASE
    {
        /// <summary>SM0037</summary>
        public const uint SND_PHY_SM0037_BASKET_ATTACK = 1113607360;
        /// <summary>SM0037</summary>
        public const uint SND_PHY_SM0037_BASKET_SWAY = 402486359;
    }

    /// <summary>
    /// SM0039 microwave open and close IDs. The obsolete pair uses closet names, one under SM0109.
    /// They are kept with their values so older callers still resolve.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0039 : TRIGGER_BASE
    {
        /// <summary>SM0039</summary>
        public const uint SND_MOT_SM0039_SE_MICROWAVE_OPEN = 2708908899;
        /// <summary>SM0039</summary>
        public const uint SND_MOT_SM0039_SE_MICROWAVE_CLOSE = 3111667080;

        /// <summary>SM0039</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_CLOSET_OPEN = 4111233390;
        /// <summary>SM0039</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM0109_SE_CLOSET_CLOSE = 1282051387;
    }

    /// <summary>
    /// Physics IDs for SM0045. The collide and roll values match SM0029's SE entries. The
    /// ROLL_SLIDE pair instead has values of its own, distinct from SM0029's SE_SLIDE, so the two
    /// cannot be treated as interchangeable. The obsolete generic entries mirror SM0025's values,
    /// apart from the ROLL_SLIDE pair, which appears nowhere else.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0045 : TRIGGER_BASE
    {
        /// <summary> SE | Collide L</summary>
        public const uint SND_PHY_SM_SE_COLLIDE_L = 1497103114;
        /// <summary> SE | Collide M</summary>
        public const uint SND_PHY_SM_SE_COLLIDE_M = 3679463115;
        /// <summary> SE | Collide S</summary>
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128;
        /// <summary> SE | Roll Horizontal L</summary>
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L = 372623027;
        /// <summary> SE | Roll Horizontal S</summary>
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S = 4196950111;
        /// <summary> SE | Roll Vertical L</summary>
        public const uint SND_PHY_SM_SE_ROLL_VERTICAL_L = 888012821;
        /// <summary> SE | Roll Vertical S</summary>
        public const uint SND_PHY_SM_SE_ROLL_VERTICAL_S = 1331050601;
        /// <summary> SE | Roll Slide L</summary>
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_L = 3118799731;
        /// <summary> SE | Roll Slide S</summary>
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S = 544906838;

        /// <summary> Collide L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_COLLIDE_L = 4040652924;
        /// <summary> Collide M</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_COLLIDE_M = 1249536079;
        /// <summary> Collide S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_COLLIDE_S = 1145421990;
        /// <summary> Roll Horizontal L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_HORIZONTAL_L = 3241575592;
        /// <summary> Roll Horizontal S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_HORIZONTAL_S = 2411832174;
        /// <summary> Roll Vertical L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_VERTICAL_L = 1359935561;
        /// <summary> Roll Vertical S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_VERTICAL_S = 3589918959;
        /// <summary> Roll Slide L</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_SLIDE_L = 236152886;
        /// <summary> Roll Slide S</summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_ROLL_SLIDE_S = 4195143188;
    }
}
