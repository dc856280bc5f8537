/*
 * Gives fixed names to unsigned 32-bit values in an internal class derived from TRIGGER_BASE,
 * which adds no fields, methods or state of its own. Every member is a public const uint, so code
 * that names one is compiled with the literal number and nothing is looked up at run time. The
 * live names come first. From the first [Obsolete] attribute to the end, every name carries that
 * attribute with the same message. Declaration order has no effect on any value, and nothing
 * requires two constants to differ.
 */
namespace app {
namespace wwise {
using System;
using via.wwise;

/// <summary>
/// Holds only constants, so callers never construct it and read members as
/// TRIGGER_SND_EVENTLIST_EM3150_V_DIALOGUE.NAME. Because the class is internal, the names are
/// reachable only inside the declaring assembly unless that assembly grants access to another.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_EM3150_V_DIALOGUE : TRIGGER_BASE
{
    /// <summary>
    /// 2373587387 is above int.MaxValue (2147483647) and fits only because the type is uint. A
    /// plain (int) cast of this constant is a compile-time error, while unchecked((int)...) gives
    /// 2373587387 − 4294967296 = −1921379909.
    /// </summary>
    public const uint SND_MSG_C31_EM3150_0010 = 2373587387;

    /// <summary>
    /// The number in a name is not its value: _0060 holds 646498802 and _0061 holds 1028054535.
    /// Nothing in this class lets a new entry's value be worked out from its name.
    /// </summary>
    public const uint SND_MSG_C33_EM3150_0060 = 646498802;

    public const uint SND_MSG_C33_EM3150_0061 = 1028054535;

    public const uint SND_MSG_C33_EM3150_0065 = 3400780238;

    public const uint SND_MSG_C33_EM3150_0066 = 790328973;

    public const uint SND_MSG_C33_EM3150_0069 = 1857676483;

    /// <summary>
    /// The F30 run begins here, but not every F30 name is in it, since 0436, 0441 and 0535 are
    /// declared further down. Search by full name, not by position, when checking whether an entry
    /// exists.
    /// </summary>
    public const uint SND_MSG_F30_EM3150_0400 = 572529956;

    public const uint SND_MSG_F30_EM3150_0450 = 440288901;

    public const uint SND_MSG_F30_EM3150_0810 = 2778894263;

    public const uint SND_MSG_F30_EM3150_0811 = 3949879245;

    public const uint SND_MSG_F30_EM3150_0815 = 2497176803;

    public const uint SND_MSG_F30_EM3150_0820 = 302449167;

    public const uint SND_MSG_F30_EM3150_0830 = 385467410;

    public const uint SND_MSG_F30_EM3150_0831 = 316599356;

    public const uint SND_MSG_F30_EM3150_0840 = 212806412;

    public const uint SND_MSG_F30_EM3150_0841 = 1199533917;

    public const uint SND_MSG_F30_EM3150_0842 = 3477400622;

    /// <summary>
    /// Values in one run jump widely, from 4253562170 for _0850 to 101713810 for _0855. Sorting by
    /// value therefore says nothing about the order of the names.
    /// </summary>
    public const uint SND_MSG_F30_EM3150_0850 = 4253562170;

    public const uint SND_MSG_F30_EM3150_0854 = 1550237029;

    public const uint SND_MSG_F30_EM3150_0855 = 101713810;

    public const uint SND_MSG_F30_EM3150_0860 = 672374570;

    public const uint SND_MSG_F30_EM3150_0870 = 674810966;

    /// <summary>
    /// C33 names are split over several runs: 0060–0069 at the top, 6200–6900 here, 3100–3330 and
    /// 4080–4230 below, and more in the obsolete block. Check all of them when adding a C33 entry.
    /// </summary>
    public const uint SND_MSG_C33_EM3150_6200 = 1063481433;

    public const uint SND_MSG_C33_EM3150_6300 = 2981621478;

    public const uint SND_MSG_C33_EM3150_6400 = 3761226851;

    public const uint SND_MSG_C33_EM3150_6500 = 288192975;

    public const uint SND_MSG_C33_EM3150_6600 = 3091979201;

    public const uint SND_MSG_C33_EM3150_6700 = 188660366;

    public const uint SND_MSG_C33_EM3150_6800 = 2096945971;

    public const uint SND_MSG_C33_EM3150_6900 = 246007869;

    /// <summary>
    /// These sit apart from the 0400 and 0450 entries above. Placement does not matter to the
    /// compiler, because each const is resolved by name.
    /// </summary>
    public const uint SND_MSG_F30_EM3150_0436 = 232744923;

    public const uint SND_MSG_F30_EM3150_0441 = 3722870981;

    /// <summary>
    /// 0871 to 0879 are live under F30, while the same numbers under C32 in the obsolete block are
    /// separate constants with different values. Changing only the prefix in a caller changes the
    /// number it gets.
    /// </summary>
    public const uint SND_MSG_F30_EM3150_0871 = 669563142;

    public const uint SND_MSG_F30_EM3150_0872 = 1704271129;

    public const uint SND_MSG_F30_EM3150_0873 = 1008397709;

    public const uint SND_MSG_F30_EM3150_0874 = 1580710030;

    public const uint SND_MSG_F30_EM3150_0875 = 2420016548;

    public const uint SND_MSG_F30_EM3150_0876 = 2532073857;

    public const uint SND_MSG_F30_EM3150_0877 = 3075992383;

    public const uint SND_MSG_F30_EM3150_0878 = 2053853279;

    public const uint SND_MSG_F30_EM3150_0879 = 2704444476;

    public const uint SND_MSG_F30_EM3150_0535 = 2784278882;

    /// <summary>
    /// C32_0062 is live, while C33_0062 (4206101587) in the obsolete block differs from it by one
    /// character of prefix. A caller naming the wrong one still compiles, and only the obsolete
    /// warning tells them apart.
    /// </summary>
    public const uint SND_MSG_C32_EM3150_0062 = 3638755996;

    /// <summary>
    /// C33 3100 to 3330 step by 10 with no gap, 24 entries in all.
    /// </summary>
    public const uint SND_MSG_C33_EM3150_3100 = 1521400831;

    public const uint SND_MSG_C33_EM3150_3110 = 1681093300;

    public const uint SND_MSG_C33_EM3150_3120 = 3223078115;

    public const uint SND_MSG_C33_EM3150_3130 = 41126220;

    public const uint SND_MSG_C33_EM3150_3140 = 3119843010;

    public const uint SND_MSG_C33_EM3150_3150 = 352140407;

    public const uint SND_MSG_C33_EM3150_3160 = 1123116843;

    public const uint SND_MSG_C33_EM3150_3170 = 1409595168;

    public const uint SND_MSG_C33_EM3150_3180 = 2261641596;

    public const uint SND_MSG_C33_EM3150_3190 = 2192832009;

    public const uint SND_MSG_C33_EM3150_3200 = 2833668114;

    public const uint SND_MSG_C33_EM3150_3210 = 109950706;

    public const uint SND_MSG_C33_EM3150_3220 = 1638519662;

    public const uint SND_MSG_C33_EM3150_3230 = 907215279;

    public const uint SND_MSG_C33_EM3150_3240 = 4037259511;

    public const uint SND_MSG_C33_EM3150_3250 = 286984436;

    public const uint SND_MSG_C33_EM3150_3260 = 2642315131;

    public const uint SND_MSG_C33_EM3150_3270 = 3618660453;

    public const uint SND_MSG_C33_EM3150_3280 = 2847410384;

    public const uint SND_MSG_C33_EM3150_3290 = 564312546;

    public const uint SND_MSG_C33_EM3150_3300 = 2044812157;

    public const uint SND_MSG_C33_EM3150_3310 = 3773691316;

    public const uint SND_MSG_C33_EM3150_3320 = 924908797;

    public const uint SND_MSG_C33_EM3150_3330 = 3904263399;

    /// <summary>
    /// 4080 stands alone before a run of 4100 to 4230 by 10; there is no 4090 entry.
    /// </summary>
    public const uint SND_MSG_C33_EM3150_4080 = 1404595008;

    public const uint SND_MSG_C33_EM3150_4100 = 632288322;

    public const uint SND_MSG_C33_EM3150_4110 = 1782240100;

    public const uint SND_MSG_C33_EM3150_4120 = 932419665;

    public const uint SND_MSG_C33_EM3150_4130 = 733697244;

    public const uint SND_MSG_C33_EM3150_4140 = 614512849;

    public const uint SND_MSG_C33_EM3150_4150 = 4036950976;

    public const uint SND_MSG_C33_EM3150_4160 = 950858080;

    public const uint SND_MSG_C33_EM3150_4170 = 4172680443;

    public const uint SND_MSG_C33_EM3150_4180 = 2652789132;

    public const uint SND_MSG_C33_EM3150_4190 = 255768617;

    public const uint SND_MSG_C33_EM3150_4200 = 1173889042;

    public const uint SND_MSG_C33_EM3150_4210 = 3398029128;

    public const uint SND_MSG_C33_EM3150_4220 = 2954117404;

    public const uint SND_MSG_C33_EM3150_4230 = 749652221;

    /// <summary>
    /// 5160 and 5180 are declared in the obsolete block instead, so the live F30 5xxx series is
    /// 5070–5150, 5170 and 5190.
    /// </summary>
    public const uint SND_MSG_F30_EM3150_5070 = 3849556283;

    public const uint SND_MSG_F30_EM3150_5080 = 264746216;

    public const uint SND_MSG_F30_EM3150_5090 = 1306661993;

    public const uint SND_MSG_F30_EM3150_5100 = 3466528957;

    public const uint SND_MSG_F30_EM3150_5110 = 2235493536;

    public const uint SND_MSG_F30_EM3150_5120 = 78342920;

    public const uint SND_MSG_F30_EM3150_5130 = 2892467100;

    public const uint SND_MSG_F30_EM3150_5140 = 1373009602;

    public const uint SND_MSG_F30_EM3150_5150 = 1666692111;

    public const uint SND_MSG_F30_EM3150_5170 = 741458743;

    public const uint SND_MSG_F30_EM3150_5190 = 4219512259;

    /// <summary>
    /// From here on, each [Obsolete(message)] leaves the value usable, but every reference raises a
    /// compiler warning carrying the message. It is not an error, because no second argument is
    /// given. Deleting one of these constants turns those warnings into build errors at each
    /// reference.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A1 = 3324505209;

    /// <summary>
    /// These names carry EM3100 while the class carries EM3150, and callers reach them only as
    /// members of this class. The A series runs 1 to 12 without zero padding.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A2 = 2447396879;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A3 = 4195286484;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A4 = 1596722250;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A5 = 2301506097;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A6 = 4202499289;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A7 = 289379915;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A8 = 2523162844;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A9 = 3901648008;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A10 = 4182023075;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A11 = 1250841905;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_A12 = 1592641120;

    /// <summary>
    /// The B series runs 1 to 19, numbered apart from the A series. Because suffixes are not
    /// padded, text sorting puts B1, B10 and B11 next to each other.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B1 = 1364753029;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B2 = 445452331;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B3 = 3355790478;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B4 = 2486834283;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B5 = 3850017087;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B6 = 3669954239;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B7 = 3671102541;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B8 = 157988072;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B9 = 1133566352;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B10 = 2976171044;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B11 = 459729537;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B12 = 2285454191;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B13 = 4047832242;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B14 = 451972673;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B15 = 4222372913;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B16 = 3164559318;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B17 = 3052095228;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B18 = 4085757247;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_TEST_EM3100_VOICE_B19 = 4152842229;

    /// <summary>
    /// The EXTRA run steps from 0100 to 0170 by 10. The EM3250 dialogue class has its own EXTRA run
    /// with the same numbers but different values: 0100 is 3640307291 here and 2447607812 there.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3150_0100 = 3640307291;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3150_0110 = 3130516094;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3150_0120 = 1451689303;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3150_0130 = 4183848757;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3150_0140 = 679220934;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3150_0150 = 2519440689;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3150_0160 = 306331375;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_EXTRA_EM3150_0170 = 399389681;

    /// <summary>
    /// These are obsolete, while F30 0871–0879 above are live. Compare the two sets before
    /// redirecting a caller from one to the other.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0871 = 3322225773;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0872 = 1520581629;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0873 = 2290304754;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0874 = 3569491300;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0875 = 3318194244;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0876 = 242995430;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0877 = 3381369406;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0878 = 3797841524;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0879 = 4219450069;

    /// <summary>
    /// C33 0062–0064, 0067 and 0068 are obsolete, while 0060, 0061, 0065, 0066 and 0069 stay live
    /// at the top, so the live C33 00xx set has gaps.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0062 = 4206101587;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0063 = 3019301554;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0064 = 1622069425;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0067 = 2028260265;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0068 = 2219741851;

    /// <summary>
    /// 6100 and 6000 are obsolete while 6200 to 6900 above are live. 6100 is declared before 6000.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_6100 = 180441081;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_6000 = 3043433345;

    /// <summary>
    /// F30 0881 to 0885 follow the live 0871–0879 run in number, but all five are obsolete.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F30_EM3150_0881 = 2570186450;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F30_EM3150_0882 = 2980268735;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F30_EM3150_0883 = 1794060940;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F30_EM3150_0884 = 451549567;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F30_EM3150_0885 = 549937450;

    /// <summary>
    /// C33 7000 to 7400 continue the step of 100 used by the live 6200–6900 run, yet all five are
    /// obsolete.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_7000 = 1299888578;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_7100 = 2660012092;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_7200 = 1656802942;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_7300 = 1941386156;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_7400 = 4097009570;

    /// <summary>
    /// C32_0063 is obsolete while C32_0062 above stays live.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C32_EM3150_0063 = 1733216877;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F30_EM3150_5160 = 62613080;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_F30_EM3150_5180 = 1216074138;

    /// <summary>
    /// The obsolete C33 entries resume with 0055 and 0056, then run 0070 to 0098 without a gap, 29
    /// entries, all with the same message.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0055 = 1514637927;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0056 = 2024298591;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0070 = 1404150942;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0071 = 3504522572;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0072 = 594264125;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0073 = 2294343132;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0074 = 2606182393;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0075 = 1742449120;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0076 = 1082707964;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0077 = 1406659891;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0078 = 1791518548;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0079 = 365588652;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0080 = 959819043;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0081 = 443581361;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0082 = 2159913532;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0083 = 400295627;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0084 = 3205085225;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0085 = 3661785503;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0086 = 1624917066;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0087 = 3580801589;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0088 = 568678396;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0089 = 219709820;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0090 = 3820201346;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0091 = 2848382560;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0092 = 1958940757;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0093 = 621664426;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0094 = 2627124315;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0095 = 3853891496;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0096 = 302714361;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0097 = 2445374924;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C33_EM3150_0098 = 2286715936;

    /// <summary>
    /// These two names carry EM3050. The EM3250 dialogue class declares the same names with the
    /// same values, 2431674741 and 2958550274, as separate members. A switch listing both classes'
    /// copies as cases would not compile, because C# rejects two case labels with one value.
    /// </summary>
    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C01_EM3050_2500 = 2431674741;

    [Obsolete("この Trigger ID は削除予定です")]
    public const uint SND_MSG_C01_EM3050_2600 = 2958550274;
}
}
}
