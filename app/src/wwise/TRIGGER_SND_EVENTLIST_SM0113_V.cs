/*
 * Holds a flat table of named unsigned 32-bit trigger IDs as compile-time constants, with no
 * logic, no state and no required call order. Other code refers to an entry by name and passes the
 * number on, so the name is the only link between a caller and a value. Many entries carry an
 * Obsolete attribute whose message says the trigger ID is scheduled for deletion. Using one of
 * those still builds but raises a warning, while unmarked entries raise none. The System import is
 * there only for that attribute.
 */
using System;

namespace app.wwise
{
    /// <summary>
    /// The class declares only constants and no methods, so nothing is constructed to read a value.
    /// Access is by type name, for example
    /// TRIGGER_SND_EVENTLIST_SM0113_V.SND_MSG_C01_EM3450_1900_0100. Because the class is internal,
    /// the constants are visible only inside this assembly.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_SM0113_V : TRIGGER_BASE
    {
        /// <summary>
        /// The attribute carries only a message and no error flag, so using this member yields a
        /// build warning, not a build error.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_EM3450_1900_0500 = 2237120974;
        /// <summary>
        /// Unmarked entries like this one sit between marked ones in the same numbering run.
        /// Whether an ID is deprecated therefore cannot be read from its name or position; the
        /// attribute on each member has to be checked.
        /// </summary>
        public const uint SND_MSG_C01_EM3450_1900_0100 = 3630203435;
        public const uint SND_MSG_C01_EM3450_1900_0300 = 2177881632;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_0200 = 448492882;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_0400 = 1147284144;
        public const uint SND_MSG_C31_EM3450_0250_0600 = 4185358556;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_0800 = 2211118554;
        public const uint SND_MSG_C31_EM3450_0250_1000 = 4125530177;
        public const uint SND_MSG_C31_EM3450_0250_1200 = 3994584563;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_1400 = 34538201;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_1600 = 2839812221;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_1800 = 2677847953;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_2000 = 611013386;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_2200 = 1886817843;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_2400 = 2482368827;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_2600 = 3692184522;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3450_0250_2700 = 2668928525;
        /// <summary>
        /// Declaration order is sorted by neither name nor value; this C33 entry, for instance,
        /// sits among C31 and C32 ones. Order carries no meaning because every constant is reached
        /// by name, so a new entry can go anywhere without shifting any other value.
        /// </summary>
        public const uint SND_MSG_C33_EM3450_0200_0500 = 2554692777;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_1500_0100 = 2151288760;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_1500_0300 = 3778085369;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_1500_0500 = 805962183;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_1500_0700 = 1747555095;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_1500_0800 = 949671406;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_1500_0900 = 2210657919;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_1500_1100 = 1396340933;
        /// <summary>
        /// Each literal lies in the uint range 0 to 4294967295, and many exceed int.MaxValue. For
        /// example, 3630203435 above, cast unchecked to int, becomes 3630203435 - 4294967296 =
        /// -664763861. Any code that stores these IDs as signed integers must therefore expect
        /// negative numbers.
        /// </summary>
        public const uint SND_MSG_C33_EM3450_0200_0700 = 4204907487;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3250_0400_0200 = 1265694040;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3250_0400_0400 = 3859611929;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3250_0400_0600 = 10951696;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_0200 = 1736134946;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_0400 = 1815647204;
        public const uint SND_MSG_C33_EM3450_0200_0900 = 2646027725;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_1100 = 3364188101;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_1300 = 1125319335;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_1500 = 2953850968;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_1700 = 674832349;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_1900 = 3135617966;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_2100 = 587367553;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_2200 = 4046416625;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_0070_0200 = 241065215;
        /// <summary>
        /// A const value is copied into every place that uses it when that code is built. Changing
        /// a number here therefore takes effect only in code that is rebuilt, which for an internal
        /// class normally means this same assembly.
        /// </summary>
        public const uint SND_MSG_C31_EM3450_0250_0100 = 1064707247;
        public const uint SND_MSG_C31_EM3450_0250_0300 = 967833284;
        public const uint SND_MSG_C31_EM3450_0250_0700 = 1770928010;
        public const uint SND_MSG_C31_EM3450_0250_0900 = 2444690463;
        public const uint SND_MSG_C32_EM3450_0070_0400 = 2565203741;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_0070_0500 = 470111427;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3450_0070_0600 = 3718037331;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0010_0800 = 1292081305;
        public const uint SND_MSG_C33_EM3450_0010_0100 = 1392429481;
        public const uint SND_MSG_C33_EM3450_0010_0300 = 3846540785;
        public const uint SND_MSG_C33_EM3450_0010_0500 = 1688294847;
        public const uint SND_MSG_C33_EM3450_0010_0700 = 2281175612;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0010_1000 = 3894125890;
        public const uint SND_MSG_C33_EM3450_0010_1100 = 4176558585;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_0600 = 1225993746;
        public const uint SND_MSG_C33_EM3450_0200_0100 = 3522144097;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_1000 = 3632205989;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_EM3250_0010_0600 = 2335609971;
        /// <summary>
        /// Because these are constants, they can serve as case labels in a switch over a uint ID.
        /// Two labels with the same value in one switch would fail to build, so the values matched
        /// together in one switch must stay distinct.
        /// </summary>
        public const uint SND_MSG_C34_EM3250_0010_0200 = 599521917;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_EM3250_0010_0800 = 953045303;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_EM3250_0010_0900 = 3052283582;
        public const uint SND_MSG_C34_EM3250_0010_0400 = 74791394;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_EM3250_0010_1100 = 859009400;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_EM3250_0010_1200 = 505078469;
        public const uint SND_MSG_C33_EM3450_0300_0100 = 272660162;
        public const uint SND_MSG_C33_EM3450_0300_0300 = 3947114857;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0300_0600 = 1154007204;
        public const uint SND_MSG_C33_EM3450_0300_0400 = 885651647;
        /// <summary>
        /// Sub-numbered names such as _0210, _0220 and _0230 next to _0200 are independent entries
        /// whose values have no arithmetic tie to the suffix. For example, _0210 is 3791863365
        /// while _0211 further down is 1130935799. An ID can never be computed from its name and
        /// must be read from this table.
        /// </summary>
        public const uint SND_MSG_C34_EM3250_0010_0210 = 3791863365;
        public const uint SND_MSG_C34_EM3250_0010_0220 = 1882635576;
        public const uint SND_MSG_C34_EM3250_0010_0230 = 3002560145;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_EM3250_0010_0300 = 4016114499;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_1400 = 4172752799;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_1600 = 1048635401;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_1800 = 45615038;
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_EM3450_0200_2000 = 3962870150;
        /// <summary>
        /// From this line to the end of the class no member is marked Obsolete, so every remaining
        /// name can be used without a warning.
        /// </summary>
        public const uint SND_MSG_C31_EM6150_0105_0100 = 3952969008;
        public const uint SND_MSG_C31_EM6150_0105_0300 = 4245195617;
        public const uint SND_MSG_C31_EM6150_0105_0500 = 2741218629;
        public const uint SND_MSG_C32_EM3450_0070_0100 = 3665125216;
        public const uint SND_MSG_C32_EM3450_0070_0300 = 4285497487;
        public const uint SND_MSG_C33_EM3450_0010_0900 = 2326084502;
        public const uint SND_MSG_C33_EM3450_0200_0300 = 697644605;
        public const uint SND_MSG_C34_EM3250_0010_0500 = 2111707108;
        public const uint SND_MSG_C31_EM3450_0250_0500 = 3446974441;
        /// <summary>
        /// EM6150, EM3450 and EM3250 names share this one type rather than being split into
        /// separate types. A caller therefore cannot limit a parameter to one group by its type;
        /// any uint from the table, or any other uint, is accepted alike.
        /// </summary>
        public const uint SND_MSG_C31_EM6150_0105_0110 = 3510149635;
        public const uint SND_MSG_C31_EM6150_0105_0510 = 2257092179;
        public const uint SND_MSG_C31_EM6150_0105_0520 = 2258730432;
        public const uint SND_MSG_C33_EM3450_0010_0510 = 3968791513;
        public const uint SND_MSG_C33_EM3450_0010_0910 = 3604992159;
        public const uint SND_MSG_C33_EM3450_0010_1110 = 1700542999;
        public const uint SND_MSG_C33_EM3450_0200_0910 = 1410744514;
        public const uint SND_MSG_C33_EM3450_0200_0920 = 1470682397;
        public const uint SND_MSG_C34_EM3250_0010_0211 = 1130935799;
        public const uint SND_MSG_C34_EM3250_0010_0221 = 1371064858;
        public const uint SND_MSG_C34_EM3250_0010_0410 = 3871642158;
        public const uint SND_MSG_C34_EM3250_0010_0420 = 4187766974;
        public const uint SND_MSG_C34_EM3250_0010_0430 = 902061689;
        public const uint SND_MSG_C01_EM3450_1905_0300 = 3934309911;
        public const uint SND_MSG_C31_EM3450_0100_0100 = 3510925801;
        public const uint SND_MSG_C31_EM3450_0100_0300 = 856378140;
        public const uint SND_MSG_C31_EM3450_0100_0400 = 2476307075;
        public const uint SND_MSG_C01_EM3450_1905_0100 = 2230875396;
        public const uint SND_MSG_C01_EM3450_1905_0400 = 4258505696;
        public const uint SND_MSG_C31_EM3450_0100_0500 = 1127719140;
        public const uint SND_MSG_C31_EM3450_0100_0600 = 1211264368;
        public const uint SND_MSG_C31_EM3450_0100_0700 = 3598869570;
        /// <summary>
        /// Some names differ only in one digit group, such as _0070_ and _0071_, yet they are
        /// unrelated IDs. C32_EM3450_0070_0100 is 3665125216, while C32_EM3450_0071_0100 is
        /// 53515565. Mistyping the group still builds whenever both names exist, and it silently
        /// picks a different trigger.
        /// </summary>
        public const uint SND_MSG_C32_EM3450_0071_0100 = 53515565;
        public const uint SND_MSG_C32_EM3450_0071_0300 = 1425968510;
        public const uint SND_MSG_C32_EM3450_0071_0500 = 1868668027;
        public const uint SND_MSG_C32_EM3450_0071_0700 = 4120906353;
        public const uint SND_MSG_C32_EM3450_0071_0800 = 3762222011;
        public const uint SND_MSG_C32_EM3450_0071_0900 = 3299108542;
        public const uint SND_MSG_C33_EM3450_0016_0100 = 4120102944;
        public const uint SND_MSG_C33_EM3450_0016_0300 = 2226766439;
        public const uint SND_MSG_C33_EM3450_0016_0500 = 2398419519;
        public const uint SND_MSG_C33_EM3450_0016_0700 = 1087853396;
        public const uint SND_MSG_C33_EM3450_0016_0800 = 558145892;
        public const uint SND_MSG_C33_EM3450_0016_0900 = 64772987;
        public const uint SND_MSG_C33_EM3450_0016_1000 = 4011167081;
        public const uint SND_MSG_C33_EM3450_0016_1200 = 3621604998;
        public const uint SND_MSG_C33_EM3450_0016_1400 = 441081278;
        public const uint SND_MSG_C33_EM3450_0016_1600 = 1768268915;
        public const uint SND_MSG_C33_EM3450_0210_0100 = 531001162;
        public const uint SND_MSG_C33_EM3450_0210_0300 = 2638945918;
        public const uint SND_MSG_C33_EM3450_0210_0600 = 320080291;
        public const uint SND_MSG_C33_EM3450_0210_0800 = 2719294037;
        public const uint SND_MSG_C33_EM3450_0210_1000 = 117378587;
        public const uint SND_MSG_C33_EM3450_0310_0100 = 1381169497;
        public const uint SND_MSG_C33_EM3450_0310_0300 = 2388741628;
        public const uint SND_MSG_C33_EM3450_0310_0400 = 2225494825;
        public const uint SND_MSG_C33_EM3450_0310_0500 = 3251256119;
        /// <summary>
        /// Within a run such as _0015_, some suffix numbers are skipped (0600, 1000 and 1300 here).
        /// Each present name stands alone, so no code may assume the suffixes form a contiguous
        /// sequence.
        /// </summary>
        public const uint SND_MSG_C34_EM3250_0015_0300 = 83353042;
        public const uint SND_MSG_C34_EM3250_0015_0400 = 3399174002;
        public const uint SND_MSG_C34_EM3250_0015_0500 = 2451274214;
        public const uint SND_MSG_C34_EM3250_0015_0700 = 12171073;
        public const uint SND_MSG_C34_EM3250_0015_0800 = 768088113;
        public const uint SND_MSG_C34_EM3250_0015_0900 = 873018648;
        public const uint SND_MSG_C34_EM3250_0015_1100 = 3428507640;
        public const uint SND_MSG_C34_EM3250_0015_1200 = 3015942564;
        public const uint SND_MSG_C34_EM3250_0015_1400 = 447810361;
        public const uint SND_MSG_C34_EM3250_0015_1500 = 1451592013;
        public const uint SND_MSG_C34_EM3250_0050_0100 = 2558017148;
        public const uint SND_MSG_C34_EM3250_0050_0300 = 2781138737;
        public const uint SND_MSG_C34_EM3250_0050_0400 = 2329032330;
        /// <summary>
        /// The class does no checking or lookup of its own: whatever reads a constant receives the
        /// literal uint unchanged. A wrong number here is therefore not caught by anything in this
        /// file.
        /// </summary>
        public const uint SND_MSG_C31_EM3450_0260_0100 = 1203200588;
        public const uint SND_MSG_C31_EM3450_0260_0300 = 2640772832;
        public const uint SND_MSG_C31_EM3450_0260_0400 = 3413347489;
        public const uint SND_MSG_C31_EM3450_0260_0500 = 1231623005;
        public const uint SND_MSG_C31_EM3450_0260_0600 = 3547298042;
        public const uint SND_MSG_C31_EM3450_0260_0700 = 3812287068;
    }
}
