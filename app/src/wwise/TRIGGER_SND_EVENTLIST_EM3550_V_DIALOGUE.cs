/*
 * Declares uint trigger IDs for EM3550 dialogue in three runs. First come thirty-one IDs marked
 * Obsolete, so any use still compiles but with a warning. Next are eighteen active scene IDs under
 * the C00, C41, C43, F30 and F50 prefixes. Last are forty-eight SND_MSG_COMMON_EM3550 IDs that
 * repeat the names and values of TRIGGER_SND_EVENTLIST_EM3550_COMMON_V_DIALOGUE. The class holds
 * nothing but these constants.
 */
namespace app.wwise
{
    /// <summary>
    /// The members are const, so each value is fixed when the code using it compiles. Obsolete only
    /// warns here, so deleting a marked ID turns each remaining use into a compile error rather
    /// than a runtime failure.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_EM3550_V_DIALOGUE : TRIGGER_BASE
    {
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_0380 = 2502062541u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_0470 = 3290559945u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_0920 = 4178596845u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_0970 = 1322072223u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1400 = 3094213655u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1500 = 3957317242u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1760 = 4167284586u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM3550_0610 = 2766190158u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM3550_0600 = 2122622178u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM3550_0800 = 1736712495u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM3550_1300 = 4012459556u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1000 = 2496227860u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1010 = 2417367585u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1020 = 156290744u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_0421 = 2297053608u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3550_0100 = 3394267370u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3550_0110 = 3052769542u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3550_0120 = 3155035472u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3550_0130 = 1370453153u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3550_0140 = 3251409152u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3550_0150 = 1835926264u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3550_0160 = 4106147800u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_EM3550_0170 = 836284123u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F30_EM3550_0403 = 3019567931u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM3550_0200 = 1119121445u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM3550_0300 = 3765480614u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1195 = 123243697u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1200 = 3694620973u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1205 = 683680365u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_1180 = 3788442799u ; 
        // 2026/04/02 以下の Trigger ID は削除予定です
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3550_0400 = 3242560373u ; 
        /// <summary>
        /// The active C41 IDs are not in numeric order: 0360 to 1150 run upward here, but 0425
        /// comes later, after F50_0575.
        /// </summary>
        public const uint SND_MSG_C41_EM3550_0360 = 1112951205u ; 
        public const uint SND_MSG_C41_EM3550_0400 = 3991238829u ; 
        /// <summary>
        /// C41_0420 and 0425 are active while C41_0421 is Obsolete, so the suffix alone does not
        /// show whether a name is still current.
        /// </summary>
        public const uint SND_MSG_C41_EM3550_0420 = 3864172788u ; 
        public const uint SND_MSG_C41_EM3550_0450 = 1068915575u ; 
        /// <summary>
        /// C41_0900 is active while 0920 and 0970 are Obsolete. In the same way, 1030, 1040 and
        /// 1050 below are active while 1000, 1010 and 1020 are Obsolete.
        /// </summary>
        public const uint SND_MSG_C41_EM3550_0900 = 1634270109u ; 
        public const uint SND_MSG_C41_EM3550_1030 = 2418925206u ; 
        public const uint SND_MSG_C41_EM3550_1040 = 3631875882u ; 
        public const uint SND_MSG_C41_EM3550_1050 = 3331950509u ; 
        /// <summary>
        /// Of the C41 IDs from 1150 upward, only 1150 is active; 1180, 1195, 1200, 1205, 1400, 1500
        /// and 1760 are all Obsolete.
        /// </summary>
        public const uint SND_MSG_C41_EM3550_1150 = 1405215368u ; 
        /// <summary>
        /// C43_0200 is the only active C43 ID in this class, and no C42 or C33 ID is active.
        /// </summary>
        public const uint SND_MSG_C43_EM3550_0200 = 4132064845u ; 
        /// <summary>
        /// The active F50 IDs are 0575, 0600, 0620, 0621 and 0623, while F50_0610 and F50_0800 are
        /// Obsolete.
        /// </summary>
        public const uint SND_MSG_F50_EM3550_0575 = 2078834174u ; 
        public const uint SND_MSG_C41_EM3550_0425 = 2767347009u ; 
        /// <summary>
        /// F30_0402 is active while F30_0403 is Obsolete.
        /// </summary>
        public const uint SND_MSG_F30_EM3550_0402 = 3961631128u ; 
        /// <summary>
        /// C00_1100 is active while C00_1300 is Obsolete.
        /// </summary>
        public const uint SND_MSG_C00_EM3550_1100 = 2861112494u ; 
        /// <summary>
        /// Values such as 3452727590 exceed int.MaxValue (2147483647), so these IDs fit only a
        /// uint. A constant cast to int would fail to compile outside an unchecked context.
        /// </summary>
        public const uint SND_MSG_F50_EM3550_0600 = 3452727590u ; 
        public const uint SND_MSG_F50_EM3550_0620 = 1333264206u ; 
        public const uint SND_MSG_F50_EM3550_0621 = 3078711130u ; 
        public const uint SND_MSG_F50_EM3550_0623 = 998910438u ; 
        /// <summary>
        /// From here on, each COMMON_EM3550 constant has the same value as the same-named one in
        /// TRIGGER_SND_EVENTLIST_EM3550_COMMON_V_DIALOGUE; for example, 0101 is 3976648756 in both.
        /// Either name passes the same ID, and an edit to one value must be repeated in the other
        /// class. 0100 has no copy here.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0101 = 3976648756u ; 
        public const uint SND_MSG_COMMON_EM3550_0102 = 3745104331u ; 
        public const uint SND_MSG_COMMON_EM3550_0103 = 4122419030u ; 
        public const uint SND_MSG_COMMON_EM3550_0104 = 3059572871u ; 
        public const uint SND_MSG_COMMON_EM3550_0105 = 3887199656u ; 
        public const uint SND_MSG_COMMON_EM3550_0106 = 976473437u ; 
        public const uint SND_MSG_COMMON_EM3550_0107 = 3236353794u ; 
        /// <summary>
        /// 0110 has no copy, so the list jumps from 0107 to 0111, and naming 0110 through this
        /// class does not compile.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0111 = 919796049u ; 
        public const uint SND_MSG_COMMON_EM3550_0112 = 372240497u ; 
        public const uint SND_MSG_COMMON_EM3550_0113 = 2190708199u ; 
        public const uint SND_MSG_COMMON_EM3550_0114 = 842271620u ; 
        public const uint SND_MSG_COMMON_EM3550_0115 = 1192748881u ; 
        public const uint SND_MSG_COMMON_EM3550_0116 = 236288876u ; 
        public const uint SND_MSG_COMMON_EM3550_0117 = 2189439449u ; 
        public const uint SND_MSG_COMMON_EM3550_0118 = 2093788942u ; 
        public const uint SND_MSG_COMMON_EM3550_0119 = 2383407070u ; 
        /// <summary>
        /// 0120 has no copy either, so 0119 is followed by 0121.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0121 = 3372923928u ; 
        public const uint SND_MSG_COMMON_EM3550_0122 = 817438335u ; 
        /// <summary>
        /// 0130 and 0140 have no copy too, so each of these groups starts at its 1 entry.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0131 = 725306152u ; 
        public const uint SND_MSG_COMMON_EM3550_0132 = 409099100u ; 
        public const uint SND_MSG_COMMON_EM3550_0133 = 2215594906u ; 
        public const uint SND_MSG_COMMON_EM3550_0134 = 3287849420u ; 
        public const uint SND_MSG_COMMON_EM3550_0135 = 4172801551u ; 
        public const uint SND_MSG_COMMON_EM3550_0136 = 502638547u ; 
        public const uint SND_MSG_COMMON_EM3550_0137 = 642941139u ; 
        public const uint SND_MSG_COMMON_EM3550_0138 = 2042231880u ; 
        public const uint SND_MSG_COMMON_EM3550_0141 = 2154123687u ; 
        public const uint SND_MSG_COMMON_EM3550_0142 = 4273271214u ; 
        public const uint SND_MSG_COMMON_EM3550_0143 = 494743150u ; 
        public const uint SND_MSG_COMMON_EM3550_0144 = 1671390430u ; 
        public const uint SND_MSG_COMMON_EM3550_0145 = 1436406590u ; 
        public const uint SND_MSG_COMMON_EM3550_0146 = 2920444473u ; 
        public const uint SND_MSG_COMMON_EM3550_0147 = 1282096673u ; 
        public const uint SND_MSG_COMMON_EM3550_0148 = 2811425281u ; 
        /// <summary>
        /// After 0149 the copy skips 0150 and the whole 0160 to 0168 group, which exist only in the
        /// COMMON class.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0149 = 1071992581u ; 
        /// <summary>
        /// The 0170 to 0178 group is complete here and matches the COMMON class entry by entry.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0170 = 3237048253u ; 
        public const uint SND_MSG_COMMON_EM3550_0171 = 1904523683u ; 
        public const uint SND_MSG_COMMON_EM3550_0172 = 680848022u ; 
        public const uint SND_MSG_COMMON_EM3550_0173 = 2498753308u ; 
        public const uint SND_MSG_COMMON_EM3550_0174 = 1819151208u ; 
        public const uint SND_MSG_COMMON_EM3550_0175 = 2271537968u ; 
        public const uint SND_MSG_COMMON_EM3550_0176 = 2171381105u ; 
        public const uint SND_MSG_COMMON_EM3550_0177 = 632927445u ; 
        public const uint SND_MSG_COMMON_EM3550_0178 = 1284890495u ; 
        /// <summary>
        /// The closing 0180, 0190, 0200 and 0210 are all copied; for example, 0210 is 996670079 in
        /// both classes.
        /// </summary>
        public const uint SND_MSG_COMMON_EM3550_0180 = 1653871741u ; 
        public const uint SND_MSG_COMMON_EM3550_0190 = 2428504891u ; 
        public const uint SND_MSG_COMMON_EM3550_0200 = 1068066862u ; 
        public const uint SND_MSG_COMMON_EM3550_0210 = 996670079u ; 

    }

}
