/*
 * Holds another table of named 32-bit unsigned trigger IDs, as public const uint members of a
 * class derived from TRIGGER_BASE, for callers to pass by name. Active IDs come first, followed by
 * a long run of IDs marked with the Obsolete attribute, whose Japanese message says the trigger ID
 * is scheduled for deletion. The attribute is given only a message, so any use of a marked
 * constant still compiles and keeps its value but produces a compiler warning where it is used.
 * The using System directive lets the bare Obsolete attribute name resolve.
 */
using System;

namespace app.wwise {
    /// <summary>
    /// The class is internal because no access modifier is given. Its constants are static by being
    /// const and are read through the class name, so no instance is ever needed.
    /// </summary>
    class TRIGGER_SND_EVENTLIST_EM2050_V_DIALOGUE : TRIGGER_BASE {
        /// <summary>
        /// Each name is made of a prefix, a group code such as C01, C33 or F30, and a four-digit
        /// suffix. The groups are interleaved rather than sorted, so find an entry by its full name
        /// rather than by its position.
        /// </summary>
        public const uint SND_MSG_C01_EM2050_1100 = 1299116080u;
        public const uint SND_MSG_C01_EM2050_1200 = 385840079u;
        public const uint SND_MSG_C01_EM2050_1300 = 4125731245u;
        public const uint SND_MSG_C01_EM2050_1410 = 1778384642u;
        public const uint SND_MSG_C01_EM2050_1600 = 3816811193u;
        public const uint SND_MSG_C01_EM2050_1700 = 542107849u;
        public const uint SND_MSG_C01_EM2050_1710 = 832790014u;
        public const uint SND_MSG_C01_EM2050_1720 = 2422086138u;
        public const uint SND_MSG_C01_EM2050_1730 = 1328567551u;
        public const uint SND_MSG_C01_EM2050_2000 = 3778449624u;
        public const uint SND_MSG_C01_EM2050_2150 = 2498061197u;
        public const uint SND_MSG_C01_EM2050_2160 = 270209374u;
        public const uint SND_MSG_C01_EM2050_2170 = 594288695u;
        public const uint SND_MSG_C01_EM2050_2180 = 584267552u;
        public const uint SND_MSG_C01_EM2050_2190 = 3155826595u;
        public const uint SND_MSG_C01_EM2050_2200 = 2191438019u;
        public const uint SND_MSG_C01_EM2050_2210 = 729417861u;
        public const uint SND_MSG_C01_EM2050_2220 = 4205526283u;
        public const uint SND_MSG_C01_EM2050_2230 = 1102929256u;
        public const uint SND_MSG_C01_EM2050_2240 = 802488825u;
        /// <summary>
        /// Suffixes 2241 and 2242 sit between the step-of-ten entries 2240 and 2260. The names
        /// alone identify each entry, with no arithmetic on the suffix. Suffix 2250 appears only
        /// further down, as an obsolete entry.
        /// </summary>
        public const uint SND_MSG_C01_EM2050_2241 = 315983124u;
        public const uint SND_MSG_C01_EM2050_2242 = 3795741946u;
        public const uint SND_MSG_C01_EM2050_2260 = 275458500u;
        public const uint SND_MSG_C01_EM2050_2270 = 1188759389u;
        public const uint SND_MSG_C01_EM2050_2280 = 3948574377u;
        public const uint SND_MSG_C01_EM2050_2290 = 3702000427u;
        public const uint SND_MSG_C01_EM2050_2300 = 1921450202u;
        public const uint SND_MSG_C01_EM2050_2310 = 1678863193u;
        public const uint SND_MSG_C01_EM2050_2320 = 852176441u;
        public const uint SND_MSG_C01_EM2050_2330 = 1380147715u;
        public const uint SND_MSG_C01_EM2050_2340 = 2531623080u;
        public const uint SND_MSG_C01_EM2050_2350 = 4218206472u;
        public const uint SND_MSG_C01_EM2050_2360 = 4272757766u;
        public const uint SND_MSG_C01_EM2050_2370 = 3426170188u;
        public const uint SND_MSG_C33_EM2050_0100 = 996449738u;
        public const uint SND_MSG_C35_EM2050_0100 = 2759661352u;
        public const uint SND_MSG_C35_EM2050_0200 = 199431993u;
        public const uint SND_MSG_C35_EM2050_0700 = 3350629480u;
        public const uint SND_MSG_C35_EM2050_0800 = 2017672255u;
        public const uint SND_MSG_C35_EM2050_0900 = 2175225785u;
        /// <summary>
        /// From here the list goes back to suffixes that belong inside earlier groups, such as C01
        /// 1220 after the C01 2000-range entries, and C33 entries after C42. Declaration order does
        /// not affect any value.
        /// </summary>
        public const uint SND_MSG_C01_EM2050_1220 = 1446297815u;
        public const uint SND_MSG_C01_EM2050_1240 = 2308539187u;
        public const uint SND_MSG_C01_EM2050_1260 = 1350169590u;
        public const uint SND_MSG_C01_EM2050_1280 = 2109153660u;
        public const uint SND_MSG_C01_EM2050_2390 = 1531225579u;
        public const uint SND_MSG_C01_EM2050_2395 = 1446500034u;
        public const uint SND_MSG_C01_EM2050_2410 = 584185633u;
        public const uint SND_MSG_F30_EM2050_0400 = 2841111320u;
        public const uint SND_MSG_F30_EM2050_0450 = 4158270783u;
        public const uint SND_MSG_C41_EM2050_0100 = 3028643636u;
        public const uint SND_MSG_C43_EM2050_0900 = 1833708413u;
        public const uint SND_MSG_C42_EM2050_0450 = 3702271406u;
        public const uint SND_MSG_C42_EM2050_0460 = 513184869u;
        public const uint SND_MSG_C42_EM2050_0470 = 2217746761u;
        public const uint SND_MSG_C42_EM2050_0200 = 1402975970u;
        public const uint SND_MSG_C42_EM2050_0300 = 2796744548u;
        /// <summary>
        /// The C33 entries 0101 through 0106 are split across the list: 0105 is here, 0106 is a few
        /// lines down and 0101 to 0104 come after that. Check the whole class before declaring a
        /// new name, or the compiler rejects the duplicate member.
        /// </summary>
        public const uint SND_MSG_C33_EM2050_0105 = 4101517072u;
        public const uint SND_MSG_C33_EM2050_0130 = 2499150606u;
        public const uint SND_MSG_F30_EM2050_0431 = 2225970051u;
        public const uint SND_MSG_C35_EM2050_0090 = 350355135u;
        public const uint SND_MSG_C00_EM2050_0100 = 3060681378u;
        public const uint SND_MSG_C33_EM2050_0106 = 2830003688u;
        /// <summary>
        /// C01 1402 is active, while 1400 and 1404 are obsolete further down, so entries with
        /// neighbouring suffixes do not share the same status.
        /// </summary>
        public const uint SND_MSG_C01_EM2050_1402 = 239728758u;
        public const uint SND_MSG_C42_EM2050_0614 = 1578528803u;
        public const uint SND_MSG_C33_EM2050_0101 = 204603588u;
        public const uint SND_MSG_C33_EM2050_0102 = 1413414552u;
        public const uint SND_MSG_C33_EM2050_0103 = 1123872423u;
        public const uint SND_MSG_C33_EM2050_0104 = 3785695293u;
        public const uint SND_MSG_C43_EM2050_0032 = 806400269u;
        public const uint SND_MSG_C43_EM2050_0034 = 2434022641u;
        public const uint SND_MSG_C43_EM2050_0036 = 2122669932u;
        public const uint SND_MSG_C43_EM2050_0038 = 2086052864u;
        public const uint SND_MSG_C43_EM2050_0040 = 3515251564u;
        /// <summary>
        /// C43 1700 to 1730 and C43 2000 reuse the suffixes of the C01 entries near the top but
        /// hold different values; for example, C01 1700 is 542107849u and C43 1700 is 1938900079u.
        /// The group code must be kept when copying a name.
        /// </summary>
        public const uint SND_MSG_C43_EM2050_1300 = 2667169317u;
        public const uint SND_MSG_C43_EM2050_1700 = 1938900079u;
        public const uint SND_MSG_C43_EM2050_1710 = 1961188162u;
        public const uint SND_MSG_C43_EM2050_1720 = 2205716653u;
        public const uint SND_MSG_C43_EM2050_1730 = 381135419u;
        public const uint SND_MSG_C43_EM2050_2000 = 1913614827u;
        /// <summary>
        /// This is the first obsolete entry, and every constant from here to the end of the class
        /// carries the same attribute and message. Deleting one of them turns each remaining
        /// reference into a compile error rather than a warning, so search for callers before
        /// removing any.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_2250 = 4186419425u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1295 = 870744871u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1440 = 4224102922u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_2380 = 2314389323u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_2396 = 3472393906u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_2400 = 4222353076u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1400 = 3609619967u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1500 = 1272995461u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1610 = 552687491u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1620 = 1616448976u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1630 = 588712785u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1640 = 2215409496u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1650 = 12260137u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1660 = 242789172u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1670 = 3110700682u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1680 = 3382638135u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1700 = 680004590u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1720 = 3180015307u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1740 = 1535483287u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0400 = 2171142257u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0410 = 1650062525u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0420 = 3710279355u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0430 = 3050891626u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0440 = 1507927963u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0490 = 2804566333u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0510 = 176518410u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0530 = 3219546655u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM2050_1000 = 4022878400u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0500 = 1337981878u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0520 = 2974635286u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0540 = 1970076740u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0550 = 2608072722u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1404 = 1811944002u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0560 = 1394450860u;
        /// <summary>
        /// The COMMON group appears only among the obsolete entries and runs from 0100 to 0250 in
        /// steps of ten, sixteen names in all. No active constant in this class carries that group
        /// code.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0100 = 3167793699u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0110 = 2290165883u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0120 = 1796610491u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0130 = 2533888322u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0140 = 2655892357u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0150 = 2172018762u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0160 = 1425064213u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0170 = 1016256616u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0180 = 3305607568u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0190 = 598073399u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0200 = 304936677u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0210 = 819921187u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0220 = 2780105464u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0230 = 3916992346u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0240 = 2218387151u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0250 = 3654880400u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_2700 = 924213850u;
        /// <summary>
        /// These four use an SND_AUTO prefix instead of SND_MSG, and their C42 suffixes 0500, 0520,
        /// 0540 and 0550 match obsolete SND_MSG names above. The values differ; for example,
        /// SND_MSG_C42_EM2050_0500 is 1337981878u and this one is 2629237915u. The two prefixes are
        /// separate IDs and cannot stand in for each other.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_C42_EM2050_0500 = 2629237915u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_C42_EM2050_0520 = 1081903654u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_C42_EM2050_0540 = 3761884286u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_C42_EM2050_0550 = 2076200833u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1190 = 4166725029u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1250 = 2575125171u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1099 = 2373514276u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1210 = 762851979u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1230 = 2899374257u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1270 = 1139994973u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1290 = 4074479290u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1400 = 3844547560u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_1699 = 2026029790u;
        /// <summary>
        /// C35 0101 and 0201 are obsolete, while C35 0100 and 0200 above remain active with
        /// different values. A caller moving off these must name the active constant explicitly.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM2050_0101 = 4278033880u;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_EM2050_0201 = 3648806659u;
        /// <summary>
        /// This is the last entry of the class. Position has no effect on compilation, so where a
        /// new member goes only keeps the active and obsolete blocks readable.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM2050_2500 = 3726628639u;
    }
}
