/*
 * Holds a fixed table of named 32-bit unsigned trigger IDs as members of a class derived from
 * TRIGGER_BASE, so callers can pass a readable name instead of a bare number. Nothing here runs.
 * Every member is a public const uint, so each value is copied into the calling code at compile
 * time, and a changed number takes effect only where callers are rebuilt. There is no lookup from
 * value back to name, and no method lists the entries.
 */
namespace app.wwise {
    /// <summary>
    /// The class has no access modifier, so it is internal and its constants can be reached only
    /// inside this assembly. Const members are implicitly static and are read through the class
    /// name, for example TRIGGER_SND_EVENTLIST_EM2000_V_DIALOGUE.SND_MSG_VOICE_S0110_0110_020,
    /// which yields 820055566u without any instance.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EM2000_V_DIALOGUE : TRIGGER_BASE {
        /// <summary>
        /// No code here does arithmetic on these numbers; they are passed on as opaque IDs. Each
        /// literal must fit uint's range of 0 to 4294967295 or the declaration fails to compile.
        /// Values above int.MaxValue, such as 4054232807u on the next line, are legal only because
        /// the type is uint.
        /// </summary>
        public const uint SND_MSG_VOICE_S0110_0110_020 = 820055566u;
        public const uint SND_MSG_VOICE_S0110_0110_040 = 4054232807u;
        public const uint SND_MSG_VOICE_S0110_0110_060 = 858113196u;
        public const uint SND_MSG_VOICE_S0110_0110_070 = 3151181762u;
        public const uint SND_MSG_VOICE_S0110_0110_090 = 2876195057u;
        /// <summary>
        /// The name suffixes step by ten but skip some values; for example, 0110_0110_030 and
        /// 0210_110 are not declared. Callers can use only the names that exist, and a reference to
        /// an undeclared name is a compile error rather than a default value.
        /// </summary>
        public const uint SND_MSG_VOICE_S0110_0210_010 = 1709750692u;
        public const uint SND_MSG_VOICE_S0110_0210_020 = 1373146420u;
        public const uint SND_MSG_VOICE_S0110_0210_030 = 1120481230u;
        public const uint SND_MSG_VOICE_S0110_0210_040 = 1432725444u;
        public const uint SND_MSG_VOICE_S0110_0210_050 = 1459115660u;
        public const uint SND_MSG_VOICE_S0110_0210_060 = 2284229655u;
        public const uint SND_MSG_VOICE_S0110_0210_070 = 4062147289u;
        public const uint SND_MSG_VOICE_S0110_0210_080 = 1633169125u;
        public const uint SND_MSG_VOICE_S0110_0210_090 = 696683485u;
        public const uint SND_MSG_VOICE_S0110_0210_100 = 3855358525u;
        public const uint SND_MSG_VOICE_S0110_0210_120 = 3806959692u;
        public const uint SND_MSG_VOICE_S0110_0210_140 = 1604701512u;
        public const uint SND_MSG_VOICE_S0110_0210_150 = 2061834186u;
        public const uint SND_MSG_VOICE_S0110_0210_160 = 2356718797u;
        public const uint SND_MSG_VOICE_S0110_0210_170 = 1507552800u;
        public const uint SND_MSG_VOICE_S0110_0210_180 = 267174754u;
        public const uint SND_MSG_VOICE_S0110_0210_190 = 3720394089u;
        public const uint SND_MSG_VOICE_S0110_0210_200 = 2144745075u;
        public const uint SND_MSG_VOICE_S0110_0210_210 = 250120869u;
        public const uint SND_MSG_VOICE_S0110_0210_220 = 917942330u;
        public const uint SND_MSG_VOICE_S0110_0210_230 = 669132053u;
        public const uint SND_MSG_VOICE_S0110_0210_240 = 2380239288u;
        public const uint SND_MSG_VOICE_S0110_0210_250 = 503552779u;
        public const uint SND_MSG_VOICE_S0110_0210_260 = 4032452087u;
        public const uint SND_MSG_VOICE_S0110_0210_270 = 3582813236u;
        public const uint SND_MSG_VOICE_S0110_0210_280 = 1807347837u;
        public const uint SND_MSG_VOICE_S0110_0210_290 = 1910582818u;
        public const uint SND_MSG_VOICE_S0110_0210_300 = 1550037280u;
        public const uint SND_MSG_VOICE_S0110_0210_310 = 173883168u;
        public const uint SND_MSG_VOICE_S0110_0210_320 = 4230430926u;
        public const uint SND_MSG_VOICE_S0110_0210_330 = 4045745825u;
        public const uint SND_MSG_VOICE_S0110_0210_340 = 3444417762u;
        public const uint SND_MSG_VOICE_S0110_0210_350 = 2245981376u;
        public const uint SND_MSG_VOICE_S0110_0210_360 = 4291746362u;
        public const uint SND_MSG_VOICE_S0110_0210_390 = 2928452943u;
        public const uint SND_MSG_VOICE_S0110_0210_400 = 260751936u;
        public const uint SND_MSG_VOICE_S0110_0210_410 = 39283817u;
        public const uint SND_MSG_VOICE_S0110_0210_420 = 4159340608u;
        public const uint SND_MSG_VOICE_S0110_0210_430 = 1780022252u;
        public const uint SND_MSG_VOICE_S0110_0210_450 = 3918081867u;
        public const uint SND_MSG_VOICE_S0110_0210_460 = 3087531520u;
        public const uint SND_MSG_VOICE_S0110_0210_480 = 4223727617u;
        public const uint SND_MSG_VOICE_S0110_0210_490 = 1182897054u;
        public const uint SND_MSG_VOICE_S0110_0210_500 = 996193288u;
        public const uint SND_MSG_VOICE_S0110_0210_510 = 2840447299u;
        public const uint SND_MSG_VOICE_S0110_0310_010 = 601168103u;
        public const uint SND_MSG_VOICE_S0110_0310_020 = 1179590969u;
        public const uint SND_MSG_VOICE_S0110_0310_030 = 3936545486u;
        public const uint SND_MSG_VOICE_S0110_0320_010 = 531909445u;
        public const uint SND_MSG_VOICE_S0110_0320_020 = 4259319964u;
        public const uint SND_MSG_VOICE_S0110_0320_030 = 782346974u;
        public const uint SND_MSG_VOICE_S0110_0330_010 = 3577632130u;
        public const uint SND_MSG_VOICE_S0110_0330_030 = 1155449659u;
        public const uint SND_MSG_VOICE_S0110_0330_070 = 3468913347u;
        public const uint SND_MSG_VOICE_S0110_0330_080 = 3187316501u;
        public const uint SND_MSG_VOICE_S0110_0330_090 = 3790289495u;
        public const uint SND_MSG_VOICE_S0110_0410_010 = 1113693262u;
        public const uint SND_MSG_VOICE_S0110_0410_020 = 786813819u;
        public const uint SND_MSG_VOICE_S0110_0610_010 = 1446489998u;
        public const uint SND_MSG_VOICE_S0110_0610_020 = 518839310u;
        public const uint SND_MSG_VOICE_S0110_0610_030 = 3087934595u;
        public const uint SND_MSG_VOICE_S0110_0610_040 = 383112859u;
        public const uint SND_MSG_VOICE_S0110_0610_050 = 550345711u;
        public const uint SND_MSG_VOICE_S0110_0620_010 = 2444680941u;
        public const uint SND_MSG_VOICE_S0110_0620_020 = 2821066893u;
        public const uint SND_MSG_VOICE_S0110_0620_030 = 2273547298u;
        public const uint SND_MSG_VOICE_S0110_0710_010 = 459054539u;
        public const uint SND_MSG_VOICE_S0110_0710_020 = 2117661271u;
        public const uint SND_MSG_VOICE_S0110_0710_030 = 3991869984u;
        public const uint SND_MSG_VOICE_S0110_0710_040 = 2079324678u;
        public const uint SND_MSG_VOICE_S0110_0810_010 = 697364149u;
        public const uint SND_MSG_VOICE_S0110_0810_030 = 2832130482u;
        /// <summary>
        /// These three entries come after the 0810 group although their suffixes belong earlier.
        /// Declaration order does not change any value, since each constant is referenced only by
        /// its name. Before adding a name, search the whole class, because a second member with the
        /// same name is rejected by the compiler.
        /// </summary>
        public const uint SND_MSG_VOICE_S0110_0210_361 = 2685650402u;
        public const uint SND_MSG_VOICE_S0110_0320_005 = 460745737u;
        public const uint SND_MSG_VOICE_S0110_0610_060 = 2736577657u;
    }
}
