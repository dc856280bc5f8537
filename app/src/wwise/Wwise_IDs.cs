/*
 * Holds fixed 32-bit unsigned sound IDs for Wwise, with one internal class per numbered list; each
 * class derives from TRIGGER_BASE and declares only public uint constants. There are no methods,
 * fields or state here, so nothing needs to be created or called in any order. Callers read a
 * constant through its class name, for example TRIGGER_SND_EVENTLIST_SM0942.SND_PHY_SM_SE_ROLL_S,
 * and pass the number on to other code. Where a name appears in more than one class here, it has
 * the same value in each class, so the classes act as per-list menus over one shared pool of IDs.
 * Entries tagged System.Obsolete, whose message says the trigger ID is scheduled for removal,
 * still compile to their value, but each use raises a compiler warning.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// Physics sound IDs for the SM0681 list, laid out in blocks of five per suffix: large and
    /// small collide, large and small horizontal roll, and small roll-slide. The suffix exists only
    /// in the names, and the values follow no pattern, so choosing a variant means naming each
    /// constant that carries the chosen suffix.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0681 : app.wwise.TRIGGER_BASE
    {
        /// <summary>
        /// The P000 to P044 blocks carry no obsolete tag, while every entry in the PS15 to PS21
        /// blocks after them does, so using only the P blocks keeps builds free of these warnings.
        /// </summary>
        public const uint SND_PHY_SM_SE_COLLIDE_L_P000 = 640501093u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P000 = 2746739103u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P000 = 3738547947u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P000 = 2449831138u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P000 = 3160677458u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P002 = 345333484u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P002 = 2273834517u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P002 = 2110581399u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P002 = 1662129440u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P002 = 130274711u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P003 = 1761993116u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P003 = 2991289897u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P003 = 1474369351u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P003 = 141846169u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P003 = 4116341751u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P005 = 663125439u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P005 = 226889688u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P005 = 3479350276u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P005 = 1249416018u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P005 = 1114425444u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P006 = 1017698466u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P006 = 2642786205u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P006 = 2941736806u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P006 = 2108645140u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P006 = 2481986024u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P009 = 4051184407u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P009 = 4077259625u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P009 = 4016361299u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P009 = 1719677262u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P009 = 2397004176u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P014 = 976896226u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P014 = 1107222252u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P014 = 559349995u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P014 = 542072820u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P014 = 3189261485u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P017 = 3561177581u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P017 = 3509321419u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P017 = 2203231185u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P017 = 2473587855u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P017 = 1858335u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P024 = 2221818328u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P024 = 1306851472u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P024 = 1226307592u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P024 = 55830298u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P024 = 3268149814u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P026 = 748495131u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P026 = 1210051948u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P026 = 1130858992u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P026 = 3463913708u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P026 = 847801786u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P029 = 4014398872u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P029 = 563369169u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P029 = 4151500075u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P029 = 1748405631u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P029 = 1346473032u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P035 = 1124192415u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P035 = 1186631874u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P035 = 2923485172u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P035 = 821003500u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P035 = 838114477u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P038 = 15319015u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P038 = 2912414895u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P038 = 951106023u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P038 = 349474711u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P038 = 2871833351u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P041 = 1946242031u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P041 = 1938920531u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P041 = 2506083627u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P041 = 4077774251u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P041 = 4138902555u;
        public const uint SND_PHY_SM_SE_COLLIDE_L_P044 = 1799119158u;
        public const uint SND_PHY_SM_SE_COLLIDE_S_P044 = 1546571842u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P044 = 1095467310u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P044 = 641432996u;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P044 = 737477455u;
        /// <summary>
        /// On a const, Obsolete changes neither the value nor how the value is read; each use still
        /// compiles to the same number, only with a warning. Deleting the declaration is what makes
        /// any remaining use fail to compile.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_PS15 = 1216814386u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_PS15 = 1213927053u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS15 = 1226171421u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS15 = 3528455672u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS15 = 512461976u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_PS16 = 1156554814u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_PS16 = 3806077891u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS16 = 1386308069u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS16 = 1640366517u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS16 = 4168860734u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_PS17 = 1488562629u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_PS17 = 2155216091u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS17 = 3228418609u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS17 = 876856426u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS17 = 1185425383u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_PS18 = 1641508213u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_PS18 = 1513983604u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS18 = 1042744575u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS18 = 69107194u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS18 = 813953069u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_PS19 = 2367634149u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_PS19 = 1607235482u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS19 = 3114440825u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS19 = 1419826671u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS19 = 2298707944u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_PS20 = 2941156834u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_PS20 = 2276141107u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS20 = 3406893452u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS20 = 1167800442u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM0498_SE_ROLL_SLIDE_S_PS20 = 557372426u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_PS21 = 3400499762u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_PS21 = 1514389140u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_PS21 = 328817707u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_PS21 = 2100599822u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_PS21 = 3091217244u;
    }
    /// <summary>
    /// Chair motion IDs for the SM0686 list, plus one obsolete test entry.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0686 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_MOT_SM0686_SE_CHAIR_MOVE_PRESENTATION = 1727049038u;
        public const uint SND_MOT_SM0686_SE_CHAIR_FALLDOWN_PRESENTATION = 419120328u;
        public const uint SND_MOT_SM0686_SE_CHAIR_KICKED_PRESENTATION = 1561560949u;
        /// <summary>
        /// TEST_TRIG has the same value here as in the SM0825 class, so both names refer to one ID,
        /// and both are tagged obsolete.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
    /// <summary>
    /// The drawer open and close values here match the ones in the SM0704 and SM0705_ADD classes,
    /// so these three lists share one pair of drawer IDs. This class has no can't-open entry.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0693 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244u;
        public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922u;
    }
    /// <summary>
    /// One dining-table break ID, which no other class in this file declares.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0697 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_MOT_SM0697_SE_DINING_TABLE_BREAK = 827185218u;
    }
    /// <summary>
    /// Same drawer open and close values as SM0693, plus a can't-open ID.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0704 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244u;
        public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922u;
        /// <summary>
        /// This can't-open value is live here but tagged obsolete in SM0705_ADD with the same
        /// number. Whether a warning appears depends on the class the constant is read through, not
        /// on the value.
        /// </summary>
        public const uint SND_MOT_SM_SE_DRAWER_CANT_OPEN = 3141084107u;
    }
    /// <summary>
    /// Same three drawer names and values as SM0704; the only difference is the obsolete tag on the
    /// can't-open entry.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0705_ADD : app.wwise.TRIGGER_BASE
    {
        public const uint SND_MOT_SM_SE_DRAWER_OPEN = 1715701244u;
        public const uint SND_MOT_SM_SE_DRAWER_CLOSE = 3000479922u;
        /// <summary>
        /// Reading this through TRIGGER_SND_EVENTLIST_SM0704 instead yields the identical number
        /// without a warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MOT_SM_SE_DRAWER_CANT_OPEN = 3141084107u;
    }
    /// <summary>
    /// A single looped movement ID for the SM0708 list.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0708 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_AUTO_SM0708_MOVE_LP = 3806770275u;
    }
    /// <summary>
    /// Clock sound IDs for the SM0710 list: live FSM-prefixed start and STOP_ entries, followed by
    /// an obsolete block.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0710 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_FSM_SM0710_CLOCK_TICK_LP = 2114962521u;
        public const uint SND_FSM_SM0710_CLOCK_BELL = 694547668u;
        public const uint SND_FSM_SM0710_CLOCK_TICTAC_BREAK_LP = 866088794u;
        public const uint SND_FSM_SM0710_CLOCK_TICTAC_LP_SHORT = 2965890751u;
        /// <summary>
        /// STOP_ entries pair with start entries by name. For example,
        /// STOP_SM0710_CLOCK_TICTAC_BREAK_LP (1443756927) goes with SM0710_CLOCK_TICTAC_BREAK_LP
        /// (866088794), and STOP_..._TICTAC_LP_SHORT (3316337783) goes with ..._TICTAC_LP_SHORT
        /// (2965890751). Each stop has its own value and never reuses its start's number.
        /// </summary>
        public const uint SND_FSM_STOP_SM0710_CLOCK_TICTAC_BREAK_LP = 1443756927u;
        public const uint SND_FSM_STOP_SM0710_CLOCK_TICTAC_LP = 3157233334u;
        public const uint SND_FSM_STOP_SM0710_CLOCK_TICTAC_LP_SHORT = 3316337783u;
        /// <summary>
        /// The STOP_ counterpart for this short break loop is the first entry in the obsolete block
        /// below.
        /// </summary>
        public const uint SND_FSM_SM0710_CLOCK_TICTAC_BREAK_LP_SHORT = 3566795940u;
        /// <summary>
        /// Besides that stop entry, the obsolete block holds an AUTO-prefixed clock set that sits
        /// alongside the live FSM-prefixed entries. Any use of these raises the warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_FSM_STOP_SM0710_CLOCK_TICTAC_BREAK_LP_SHORT = 677609005u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM0710_CLOCK_TICK_LP = 3050919879u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM0710_CLOCK_TICTAC_BREAK = 2210977566u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM0710_CLOCK_TICTAC_LP_SHORT = 3841820647u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM0710_CLOCK_GEAR = 1250251784u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_STOP_SM0710_CLOCK_TICK_LP = 1720462722u;
    }
    /// <summary>
    /// One detail-search interaction ID. The SM0935, SM0940 and SM0950 classes declare the same
    /// name with the same value.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0750 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
    /// <summary>
    /// Break and small-parts physics IDs. Parts collisions 00 to 06 are live here and 07 to 10 are
    /// obsolete, while SM0753 declares 07 to 10 as live with the same values.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0751 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_BREAK = 2588460047u;
        /// <summary>
        /// The numbered parts collisions are not consecutive values; _00 is 3615944094 and _01 is
        /// 3310469699. Code therefore cannot step from one to the next by adding one and must name
        /// each constant.
        /// </summary>
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_00 = 3615944094u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_01 = 3310469699u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_02 = 3747113100u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_03 = 1678849911u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_04 = 1289720966u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_05 = 312231493u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_06 = 3330298088u;
        /// <summary>
        /// The small collide, roll and slide values here recur in the SM0753, SM0755, SM0760,
        /// SM0770, SM0803, SM0941 and SM0942 classes wherever those names appear.
        /// </summary>
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
        public const uint SND_PHY_SM_SE_ROLL_S = 531765794u;
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640u;
        /// <summary>
        /// The same four values are live in SM0753, so the warning here comes from this class's
        /// tag, not from the IDs themselves.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_07 = 1541555690u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_08 = 3159358946u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_09 = 3756346639u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_10 = 2447970955u;
    }
    /// <summary>
    /// This is the only break list here with all eleven parts collisions, 00 to 10, live. It adds
    /// two obsolete IDs of its own.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0753 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_BREAK = 2588460047u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_00 = 3615944094u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_01 = 3310469699u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_02 = 3747113100u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_03 = 1678849911u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_04 = 1289720966u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_05 = 312231493u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_06 = 3330298088u;
        /// <summary>
        /// These four are the ones that SM0751 and SM0755 keep only as obsolete entries.
        /// </summary>
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_07 = 1541555690u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_08 = 3159358946u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_09 = 3756346639u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_10 = 2447970955u;
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
        public const uint SND_PHY_SM_SE_ROLL_S = 531765794u;
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640u;
        /// <summary>
        /// These obsolete names lack the SE_ infix, and their values differ from the live
        /// SND_PHY_SM_SE_COLLIDE_S: 1145421990 against 2727125128. Dropping or adding the infix
        /// therefore names a different ID.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_COLLIDE_S = 1145421990u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S = 446121677u;
    }
    /// <summary>
    /// Matches SM0751 entry for entry: the same names, the same values and the same obsolete tags
    /// on parts collisions 07 to 10.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0755 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_BREAK = 2588460047u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_00 = 3615944094u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_01 = 3310469699u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_02 = 3747113100u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_03 = 1678849911u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_04 = 1289720966u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_05 = 312231493u;
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_06 = 3330298088u;
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
        public const uint SND_PHY_SM_SE_ROLL_S = 531765794u;
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_07 = 1541555690u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_08 = 3159358946u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_09 = 3756346639u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_PARTS_COLLIDE_S_10 = 2447970955u;
    }
    /// <summary>
    /// Only small collide and roll, both with the same values as in the break lists.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0760 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
        public const uint SND_PHY_SM_SE_ROLL_S = 531765794u;
    }
    /// <summary>
    /// Mixes small collide, horizontal and vertical roll, and slide with two break IDs and seven
    /// parts collisions. Every large, medium and parts roll or slide entry is in the obsolete
    /// block.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0770 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S = 4196950111u;
        public const uint SND_PHY_SM_SE_ROLL_VERTICAL_S = 1331050601u;
        /// <summary>
        /// SND_PHY_SM_BREAK (2012176857) and SND_DF_SM_SE_BREAK (2588460047) are both live here but
        /// are separate IDs. Choosing one or the other changes the number, not just the name.
        /// </summary>
        public const uint SND_PHY_SM_BREAK = 2012176857u;
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640u;
        public const uint SND_DF_SM_SE_BREAK = 2588460047u;
        /// <summary>
        /// These parts collisions use single digits 0 to 6 and the SE_ infix. Their values differ
        /// from the SND_PHY_SM_PARTS_COLLIDE_S_00 to _06 series in the break lists, for example
        /// 1333148252 against 3615944094, so the two series cannot be swapped.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_0 = 1333148252u;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_1 = 3318841435u;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_2 = 4214670020u;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_3 = 3539773421u;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_4 = 2530982297u;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_5 = 1106540358u;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_6 = 1157849491u;
        /// <summary>
        /// Every large-size and medium entry in this class is obsolete, along with the unnumbered
        /// parts collide and slide IDs. The live set is the small variants plus the numbered parts
        /// collisions above.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S = 1933421599u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S = 1223882069u;
        /// <summary>
        /// The large collide value is obsolete here but live in SM0803 under the same name and
        /// number.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L = 1497103114u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_M = 3679463115u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L = 372623027u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_VERTICAL_L = 888012821u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_SLIDE_L = 3511168102u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_L = 1220218162u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_ROLL_L = 1127833893u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_ROLL_S = 847563860u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_L = 2288482253u;
    }
    /// <summary>
    /// Here the large collide is live, while the medium collide and all horizontal and vertical
    /// roll entries are obsolete.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0803 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_PHY_SM_SE_COLLIDE_L = 1497103114u;
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
        /// <summary>
        /// This roll-slide value (544906838) is not the SND_PHY_SM_SE_ROLL_S value (531765794) used
        /// by other lists, so the two names are not interchangeable.
        /// </summary>
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S = 544906838u;
        /// <summary>
        /// The medium collide and the four roll values match the obsolete ones in SM0770, so both
        /// lists retire the same IDs.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_M = 3679463115u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L = 372623027u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S = 4196950111u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_VERTICAL_L = 888012821u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_VERTICAL_S = 1331050601u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_L = 3118799731u;
    }
    /// <summary>
    /// One spoon-drop motion ID, plus the obsolete TEST_TRIG shared with SM0686.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0825 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_MOT_SM0825_SE_SPOON_DROP = 3406184908u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint TEST_TRIG = 2701046043u;
    }
    /// <summary>
    /// Clock tick loop for the SM0889 list. Its value (94920762) differs from the tick loops
    /// declared in SM0710, so each list keeps its own tick ID.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0889 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_AUTO_SM0889_CLOCK_TICK_LP = 94920762u;
        /// <summary>
        /// The obsolete _1 variant has a different value from the live loop above, so moving from
        /// it to the live entry changes the number as well as the name.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_SM0889_CLOCK_TICK_LP_1 = 648139631u;
    }
    /// <summary>
    /// A single ceiling-fan movement ID for the SM0903 list.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0903 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_AUTO_SM0903_SE_CEILING_FANS_MOVE = 2930043936u;
    }
    /// <summary>
    /// Same detail-search name and value as SM0750, so both lists resolve to one ID.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0935 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
    /// <summary>
    /// Another list holding only the shared detail-search ID.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0940 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
    /// <summary>
    /// Only the small collide ID, with the same value as in the break lists.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0941 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
    }
    /// <summary>
    /// Slide, collide and roll appear in a different order than in the break lists. Order does not
    /// matter because each const is read by name, and the values match the same names elsewhere.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0942 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_PHY_SM_SE_SLIDE_S = 2974832640u;
        public const uint SND_PHY_SM_SE_COLLIDE_S = 2727125128u;
        public const uint SND_PHY_SM_SE_ROLL_S = 531765794u;
    }
    /// <summary>
    /// The last list in the file that holds only the shared detail-search ID. It matches SM0750,
    /// SM0935 and SM0940.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0950 : app.wwise.TRIGGER_BASE
    {
        public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
    }
}
