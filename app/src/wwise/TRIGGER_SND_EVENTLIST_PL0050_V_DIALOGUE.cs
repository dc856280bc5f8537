/*
 * Declares a flat table of named 32-bit unsigned trigger IDs as public constants on one internal
 * class derived from TRIGGER_BASE, with no methods, fields or state of its own. Callers read a
 * constant by name and pass the number onward; there is no lookup, no call order and nothing to
 * initialise. The active IDs come first, in three runs separated by blank lines. They are followed
 * by a long run in which each constant carries System.Obsolete, whose Japanese message says the
 * trigger ID is scheduled for deletion. Because every member is const, each value is fixed at the
 * point where the using code is built.
 */
namespace app.wwise
{
    /// <summary>
    /// Being internal, the class, and so every constant in it, can be named only from within the
    /// same assembly, even though each constant is declared public. No constructor is declared, so
    /// the compiler supplies a parameterless one that calls TRIGGER_BASE's parameterless
    /// constructor. The class therefore compiles only while the base type offers one reachable from
    /// here. Const members are implicitly static, so they are read through the type name and never
    /// need an instance.
    /// </summary>
    internal class TRIGGER_SND_EVENTLIST_PL0050_V_DIALOGUE : TRIGGER_BASE
    {
        /// <summary>
        /// Values are typed uint and written with the u suffix because many exceed int.MaxValue of
        /// 2147483647. This one, 2805762447, reinterpreted as a 32-bit signed int becomes
        /// 2805762447 − 4294967296 = −1489204849. Storing or comparing these IDs through an int
        /// changes their sign, so keep them in uint or a wider type end to end.
        /// </summary>
        public const uint SND_MSG_C01_PL0050_0130 = 2805762447u;
        public const uint SND_MSG_C01_PL0050_0190 = 1969044336u;
        public const uint SND_MSG_C01_PL0050_0210 = 2682185758u;
        public const uint SND_MSG_C01_PL0050_0250 = 2019961061u;
        public const uint SND_MSG_C01_PL0050_0910 = 1909165995u;
        public const uint SND_MSG_C01_PL0050_0930 = 1418707586u;
        public const uint SND_MSG_C01_PL0050_0940 = 1374032044u;
        public const uint SND_MSG_C01_PL0050_0950 = 845155867u;
        public const uint SND_MSG_C01_PL0050_0960 = 3619865563u;
        public const uint SND_MSG_C01_PL0050_0970 = 2611641067u;
        public const uint SND_MSG_C01_PL0050_1100 = 124711724u;
        public const uint SND_MSG_C01_PL0050_1200 = 2286984014u;
        public const uint SND_MSG_C01_PL0050_1420 = 1832392084u;
        public const uint SND_MSG_C01_PL0050_1430 = 3619220747u;
        public const uint SND_MSG_C01_PL0050_1435 = 1225123827u;
        /// <summary>
        /// Converting an ID to float is implicit in C# but lossy above 2^24. Here 4215982060 lies
        /// between 2^31 and 2^32, where float steps by 256. It divides as 16468679 × 256 + 236, and
        /// since 236 is past the halfway mark of 128 it rounds up to 4215982080. Passing an ID
        /// through float therefore yields a different number, while double or long holds every uint
        /// exactly.
        /// </summary>
        public const uint SND_MSG_C01_PL0050_1600 = 4215982060u;
        public const uint SND_MSG_C01_PL0050_1700 = 1014970061u;
        /// <summary>
        /// A name with a second four-digit group is a separate constant with its own value, not an
        /// offset from a base. Here _0200 holds 3202554536, while _0400 on the next line holds
        /// 450496852, smaller despite the larger suffix. No ID can be computed from a neighbouring
        /// name, so each must be referenced by its exact constant.
        /// </summary>
        public const uint SND_MSG_C01_PL0050_1900_0200 = 3202554536u;
        public const uint SND_MSG_C01_PL0050_1900_0400 = 450496852u;
        public const uint SND_MSG_C01_PL0050_2120 = 1995070035u;
        public const uint SND_MSG_C01_PL0050_2500 = 1911704494u;
        public const uint SND_MSG_C01_PL0050_2700 = 3996333548u;
        public const uint SND_MSG_C31_PL0050_0010 = 3750288100u;
        public const uint SND_MSG_C31_PL0050_0250_1100 = 2453096885u;
        public const uint SND_MSG_C31_PL0050_0270 = 90012448u;
        public const uint SND_MSG_C31_PL0050_0275 = 3597748484u;
        public const uint SND_MSG_C31_PL0050_0280 = 1603199895u;
        public const uint SND_MSG_C31_PL0050_0300 = 3445797914u;
        public const uint SND_MSG_C31_PL0050_0350 = 1070836400u;
        public const uint SND_MSG_C31_PL0050_0400 = 2691757269u;
        public const uint SND_MSG_C31_PL0050_0600 = 3196101124u;
        public const uint SND_MSG_C31_PL0050_0650 = 831478362u;
        /// <summary>
        /// An ID below 2147483648, such as 11358115, keeps the same numeric value when
        /// reinterpreted as int. Code that routes IDs through int can therefore appear to work on
        /// values like this one and change only the larger ones around it. Exercise any conversion
        /// with both kinds of value.
        /// </summary>
        public const uint SND_MSG_C32_PL0050_0050 = 11358115u;
        public const uint SND_MSG_C32_PL0050_0055 = 1291295341u;
        public const uint SND_MSG_C32_PL0050_0060 = 198575024u;
        public const uint SND_MSG_C32_PL0050_0100 = 579357626u;
        public const uint SND_MSG_C32_PL0050_0230 = 1278127926u;
        public const uint SND_MSG_C32_PL0050_0240 = 4259531270u;
        public const uint SND_MSG_C32_PL0050_0510 = 1884214440u;
        public const uint SND_MSG_C32_PL0050_1600 = 1512701051u;
        public const uint SND_MSG_C33_PL0050_0025 = 2121996996u;
        public const uint SND_MSG_C33_PL0050_0030 = 2547928215u;
        public const uint SND_MSG_C33_PL0050_0040 = 2071921091u;
        public const uint SND_MSG_C33_PL0050_0045 = 3505312669u;
        public const uint SND_MSG_C33_PL0050_0100 = 244252715u;
        public const uint SND_MSG_C33_PL0050_0110 = 1716101901u;
        /// <summary>
        /// The C33 _0200_ group is mixed: 0200, 0400, 0600, 0610 and 0800 are active, while 0100,
        /// 0300, 0500, 1000 and 1200 through 2000 are obsolete. Check each exact name before
        /// relying on it.
        /// </summary>
        public const uint SND_MSG_C33_PL0050_0200_0600 = 3668168446u;
        public const uint SND_MSG_C33_PL0050_0200_0800 = 3404813033u;
        public const uint SND_MSG_C33_PL0050_0355 = 3485314849u;
        public const uint SND_MSG_C34_PL0050_0110 = 883539512u;
        public const uint SND_MSG_C34_PL0050_0205 = 534214729u;
        public const uint SND_MSG_C34_PL0050_0223 = 284465307u;
        public const uint SND_MSG_C34_PL0050_0700 = 3507414779u;
        public const uint SND_MSG_C35_PL0050_0100 = 3240909835u;
        public const uint SND_MSG_C35_PL0050_0200 = 3964576648u;
        public const uint SND_MSG_C35_PL0050_0410 = 2854263347u;
        public const uint SND_MSG_C35_PL0050_0690 = 1411355548u;
        public const uint SND_MSG_C35_PL0050_0700 = 81577532u;
        public const uint SND_MSG_C35_PL0050_0800 = 1458991589u;
        public const uint SND_MSG_C35_PL0050_0900 = 2734482500u;

        /// <summary>
        /// The blank line only groups the source; a class's constants have no runtime order, and
        /// each is reached by name alone. A new ID can be added anywhere in the class, but its name
        /// must be unique within it, since a repeated member name in one class is a compile error.
        /// </summary>
        public const uint SND_MSG_C01_PL0050_1220 = 3937460860u;
        public const uint SND_MSG_C01_PL0050_1240 = 3371006192u;
        public const uint SND_MSG_C01_PL0050_1260 = 3834844838u;
        public const uint SND_MSG_C01_PL0050_2380 = 1214558636u;
        public const uint SND_MSG_C01_PL0050_2396 = 2589466792u;
        public const uint SND_MSG_C01_PL0050_2400 = 223572760u;
        public const uint SND_MSG_C31_PL0050_0250_0200 = 2433095410u;
        public const uint SND_MSG_C31_PL0050_0250_0800 = 30545614u;
        public const uint SND_MSG_C31_PL0050_0660 = 3358242846u;
        public const uint SND_MSG_C31_PL0050_0680 = 116402201u;
        public const uint SND_MSG_C31_PL0050_0700 = 289867348u;
        public const uint SND_MSG_C31_PL0050_0750 = 2355794545u;
        public const uint SND_MSG_C31_PL0050_0770 = 2762485937u;
        public const uint SND_MSG_C32_PL0050_0250 = 3180284371u;
        public const uint SND_MSG_C32_PL0050_0270 = 1527196428u;
        public const uint SND_MSG_C32_PL0050_1400 = 3610408514u;
        public const uint SND_MSG_C33_PL0050_0010_0200 = 3827724697u;
        public const uint SND_MSG_C33_PL0050_0010_0400 = 3308876494u;
        public const uint SND_MSG_C33_PL0050_0010_0600 = 35312094u;
        public const uint SND_MSG_C33_PL0050_0200_0200 = 700749768u;
        public const uint SND_MSG_C33_PL0050_5100 = 2215876280u;
        public const uint SND_MSG_C33_PL0050_5300 = 4211585612u;
        public const uint SND_MSG_C33_PL0050_5500 = 3835074608u;
        public const uint SND_MSG_C33_PL0050_5700 = 3071346745u;
        public const uint SND_MSG_C34_PL0050_0010_0100 = 3351233920u;

        /// <summary>
        /// Names in this run are not sorted: a C35 entry is followed by C34 and then C01, and C42
        /// entries appear on both sides of C43 ones. Order carries no meaning, so locate an ID by
        /// its full name rather than by expected position before concluding it is absent.
        /// </summary>
        public const uint SND_MSG_C32_PL0050_0061 = 2342741564u;
        public const uint SND_MSG_C32_PL0050_1005 = 3346153068u;
        public const uint SND_MSG_C33_PL0050_0020 = 527506518u;
        public const uint SND_MSG_C33_PL0050_0051 = 3463649308u;
        public const uint SND_MSG_C33_PL0050_0300_0200 = 669542661u;
        /// <summary>
        /// The C34 07xx–08xx IDs interleave across runs: 0700, 0705, 0730 through 0800, 0830 and
        /// 0840 are active, while 0710, 0720, 0810 and 0820 are obsolete.
        /// </summary>
        public const uint SND_MSG_C34_PL0050_0730 = 1126278816u;
        public const uint SND_MSG_C34_PL0050_0740 = 2585162315u;
        public const uint SND_MSG_C34_PL0050_0750 = 3283032657u;
        public const uint SND_MSG_C34_PL0050_0760 = 514299405u;
        public const uint SND_MSG_C35_PL0050_0230 = 1553600600u;
        public const uint SND_MSG_C34_PL0050_0900 = 3855578694u;
        public const uint SND_MSG_C01_PL0050_1610 = 2465196483u;
        public const uint SND_MSG_C32_PL0050_1110 = 2831694987u;
        public const uint SND_MSG_C33_PL0050_0058 = 3052981507u;
        public const uint SND_MSG_C33_PL0050_0370 = 577826865u;
        public const uint SND_MSG_C34_PL0050_0030 = 3889941368u;
        public const uint SND_MSG_C34_PL0050_0035 = 2617023945u;
        public const uint SND_MSG_C34_PL0050_0361 = 1931659887u;
        public const uint SND_MSG_C34_PL0050_0770 = 3235736562u;
        public const uint SND_MSG_C34_PL0050_0780 = 1790983619u;
        public const uint SND_MSG_C34_PL0050_0790 = 490912614u;
        public const uint SND_MSG_C34_PL0050_0800 = 1388024604u;
        public const uint SND_MSG_C34_PL0050_0830 = 2943803071u;
        public const uint SND_MSG_C34_PL0050_0840 = 2768666366u;
        /// <summary>
        /// Because these are compile-time constants, they can serve directly as case labels in a
        /// switch on a uint. If two constants named in one switch ever held the same value, that
        /// switch would fail to compile with a duplicate case label. Adding or changing a value
        /// here can therefore surface errors in such switches elsewhere.
        /// </summary>
        public const uint SND_MSG_C41_PL0050_0100 = 2568969048u;
        public const uint SND_MSG_C41_PL0050_0200 = 4277886937u;
        public const uint SND_MSG_C42_PL0050_0100 = 2809328377u;
        public const uint SND_MSG_C43_PL0050_0120 = 1369697119u;
        public const uint SND_MSG_C43_PL0050_0800 = 37312986u;
        public const uint SND_MSG_C43_PL0050_0900 = 855547079u;
        public const uint SND_MSG_C43_PL0050_1000 = 1713241679u;
        public const uint SND_MSG_C42_PL0050_0200 = 2800105877u;
        public const uint SND_MSG_C42_PL0050_0300 = 2953059873u;
        public const uint SND_MSG_C42_PL0050_0620 = 3585419987u;
        public const uint SND_MSG_C42_PL0050_0640 = 2332625132u;
        public const uint SND_MSG_C42_PL0050_0650 = 102790263u;
        public const uint SND_MSG_C42_PL0050_0660 = 2830967375u;
        public const uint SND_MSG_C42_PL0050_0670 = 1491873974u;
        public const uint SND_MSG_C42_PL0050_0680 = 41735090u;
        public const uint SND_MSG_C42_PL0050_0690 = 2271318047u;
        public const uint SND_MSG_C31_PL0050_0110 = 1050295226u;
        public const uint SND_MSG_C33_PL0050_0365 = 2018959812u;
        public const uint SND_MSG_C34_PL0050_0202 = 1965716230u;
        public const uint SND_MSG_C35_PL0050_1000 = 2987569316u;
        public const uint SND_MSG_C35_PL0050_0670 = 4106715755u;
        public const uint SND_MSG_C01_PL0050_1910 = 1048030755u;
        public const uint SND_MSG_C31_PL0050_0105_0200 = 2394283407u;
        public const uint SND_MSG_C31_PL0050_0105_0400 = 2930786288u;
        public const uint SND_MSG_C31_PL0050_0105_0600 = 3178194806u;
        public const uint SND_MSG_C32_PL0050_0070_0200 = 2672086846u;
        public const uint SND_MSG_C33_PL0050_0010_0800 = 2166295515u;
        public const uint SND_MSG_C33_PL0050_0010_1000 = 1197938385u;
        public const uint SND_MSG_C33_PL0050_0200_0400 = 2821586565u;
        /// <summary>
        /// A constant like this can initialise other constants or default parameter values. For
        /// example, a parameter declared uint id = SND_MSG_C33_PL0050_4090 takes 1551990156 at each
        /// call site that omits the argument, and that value is fixed when the caller is built.
        /// </summary>
        public const uint SND_MSG_C33_PL0050_4090 = 1551990156u;
        public const uint SND_MSG_C33_PL0050_8240 = 2865824648u;
        public const uint SND_MSG_C33_PL0050_8260 = 731124426u;
        public const uint SND_MSG_C33_PL0050_8280 = 3483123797u;
        public const uint SND_MSG_C34_PL0050_0010_0210 = 2603610812u;
        public const uint SND_MSG_C34_PL0050_0010_0230 = 3849305401u;
        public const uint SND_MSG_C34_PL0050_0705 = 2975577445u;
        public const uint SND_MSG_C35_PL0050_0665 = 2461755993u;
        public const uint SND_MSG_C35_PL0050_5170 = 2276995981u;
        public const uint SND_MSG_C42_PL0050_0675 = 3756755162u;
        public const uint SND_MSG_C43_PL0050_0690 = 805398025u;
        public const uint SND_MSG_C43_PL0050_0700 = 4115225142u;
        public const uint SND_MSG_C43_PL0050_0710 = 3141559735u;
        public const uint SND_MSG_C43_PL0050_0730 = 2250342920u;
        public const uint SND_MSG_C31_PL0050_0250_0400 = 3241816280u;
        /// <summary>
        /// In a constant expression, (int)SND_MSG_COMMON_PL0050_0130 does not compile, because
        /// 4032074413 is above int.MaxValue and constant conversions are checked by default. It
        /// needs unchecked((int)...), which yields 4032074413 − 4294967296 = −262892883. At runtime
        /// the same cast outside a checked context wraps silently to that negative number.
        /// </summary>
        public const uint SND_MSG_COMMON_PL0050_0130 = 4032074413u;
        public const uint SND_MSG_COMMON_PL0050_0140 = 1376217623u;
        public const uint SND_MSG_COMMON_PL0050_0150 = 3530384057u;
        public const uint SND_MSG_COMMON_PL0050_0160 = 4085286744u;
        public const uint SND_MSG_COMMON_PL0050_0170 = 644078161u;
        public const uint SND_MSG_COMMON_PL0050_0180 = 1579355001u;
        public const uint SND_MSG_COMMON_PL0050_0190 = 3331100826u;
        public const uint SND_MSG_COMMON_PL0050_0200 = 2337131016u;
        public const uint SND_MSG_COMMON_PL0050_0210 = 643374090u;
        public const uint SND_MSG_COMMON_PL0050_0220 = 2091543661u;
        public const uint SND_MSG_COMMON_PL0050_0230 = 847111521u;
        public const uint SND_MSG_COMMON_PL0050_0240 = 3637072698u;
        public const uint SND_MSG_COMMON_PL0050_0250 = 76669161u;
        public const uint SND_MSG_COMMON_PL0050_0260 = 182890011u;
        public const uint SND_MSG_COMMON_PL0050_0270 = 1073073539u;
        public const uint SND_MSG_C32_PL0050_0075 = 1218485458u;
        public const uint SND_MSG_C32_PL0050_1010 = 3931952488u;
        public const uint SND_MSG_C42_PL0050_0645 = 442400211u;
        public const uint SND_MSG_C34_PL0050_0412 = 3910824284u;
        /// <summary>
        /// 0261 to 0264 are active like 0260 above, but 0265 in the lower run is obsolete, so even
        /// a tight run of sub-numbers has no shared status; look up each constant before using it.
        /// </summary>
        public const uint SND_MSG_COMMON_PL0050_0261 = 3632691354u;
        public const uint SND_MSG_COMMON_PL0050_0262 = 658790256u;
        public const uint SND_MSG_COMMON_PL0050_0263 = 2250227225u;
        public const uint SND_MSG_COMMON_PL0050_0264 = 4008561510u;
        public const uint SND_MSG_C31_PL0050_0105_0410 = 224137508u;
        public const uint SND_MSG_C32_PL0050_1700 = 4002698259u;
        public const uint SND_MSG_C33_PL0050_0200_0610 = 3403417769u;
        public const uint SND_MSG_C34_PL0050_0010_0110 = 1704960601u;
        public const uint SND_MSG_C34_PL0050_0010_0231 = 3594524014u;
        public const uint SND_MSG_COMMON_PL0050_0161 = 2946000063u;
        public const uint SND_MSG_COMMON_PL0050_0162 = 2741703378u;
        public const uint SND_MSG_COMMON_PL0050_0171 = 3916806785u;
        public const uint SND_MSG_COMMON_PL0050_0172 = 1867613572u;
        public const uint SND_MSG_COMMON_PL0050_0181 = 296441357u;
        public const uint SND_MSG_COMMON_PL0050_0182 = 2590096446u;
        public const uint SND_MSG_COMMON_PL0050_0191 = 2286725798u;
        public const uint SND_MSG_COMMON_PL0050_0192 = 2282983186u;
        public const uint SND_MSG_COMMON_PL0050_0201 = 2444412462u;
        public const uint SND_MSG_COMMON_PL0050_0211 = 2369108180u;
        public const uint SND_MSG_COMMON_PL0050_0212 = 2840215476u;
        public const uint SND_MSG_COMMON_PL0050_0221 = 2656980077u;
        public const uint SND_MSG_COMMON_PL0050_0222 = 970313002u;
        public const uint SND_MSG_COMMON_PL0050_0223 = 450752468u;
        public const uint SND_MSG_COMMON_PL0050_0231 = 1613861310u;
        public const uint SND_MSG_COMMON_PL0050_0232 = 4239652705u;
        public const uint SND_MSG_COMMON_PL0050_0241 = 2688442067u;
        public const uint SND_MSG_COMMON_PL0050_0242 = 1449307587u;
        public const uint SND_MSG_COMMON_PL0050_0243 = 3251250647u;
        public const uint SND_MSG_COMMON_PL0050_0244 = 2944891353u;
        public const uint SND_MSG_COMMON_PL0050_0245 = 2018754552u;
        public const uint SND_MSG_COMMON_PL0050_0251 = 1252939475u;
        public const uint SND_MSG_COMMON_PL0050_0252 = 4072575523u;
        public const uint SND_MSG_COMMON_PL0050_0253 = 1086114872u;
        public const uint SND_MSG_COMMON_PL0050_0254 = 163087586u;
        /// <summary>
        /// A const cannot be reassigned, so anything that needs a different ID at runtime must pass
        /// a different constant rather than alter this one. Making a value vary per build would
        /// require a static readonly field instead, and switch case labels would then no longer
        /// accept it.
        /// </summary>
        public const uint SND_MSG_AMBASSADORPHONE_PL0050_0200 = 4072461330u;
        public const uint SND_MSG_C31_PL0050_0100 = 416835110u;
        public const uint SND_MSG_C42_PL0050_0615 = 2741650642u;
        public const uint SND_MSG_C01_PL0050_1402 = 4246117480u;
        public const uint SND_MSG_C43_PL0050_1700 = 537480112u;
        /// <summary>
        /// This is the last constant without System.Obsolete; every constant from the next
        /// attribute to the end of the class carries it. The split is made by the attribute, not by
        /// position, so moving an ID into the lower run changes nothing unless the attribute is
        /// added too.
        /// </summary>
        public const uint SND_MSG_C43_PL0050_0041 = 1833891003u;

        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0100 = 747174510u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0110 = 2626379799u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0120 = 2586611366u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0140 = 2826486454u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0160 = 4258531645u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0170 = 2037373157u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0180 = 3472242950u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0200 = 1113335008u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0230 = 2247085011u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0240 = 2081877070u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0260 = 1643251189u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0270 = 2918696720u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0920 = 2139717882u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0980 = 2725729044u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_1250 = 1602383250u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_1300 = 1138013212u;
        /// <summary>
        /// Deprecation is per constant, not per prefix: this _1900_0600 ID is obsolete, while
        /// _1900_0200 and _1900_0400 in the first run are not. Check the attribute on the exact
        /// name being used rather than inferring status from siblings.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_1900_0600 = 2974197568u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_2110 = 3863688834u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0100_0200 = 828436519u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0100_0400 = 986543340u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0100_0700 = 28504384u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0155 = 3335072304u;
        /// <summary>
        /// Of the C31 _0250_ IDs, 0200, 0400, 0800 and 1100 are active above, while 0100, 0300,
        /// 0500, 0600, 0700, 0900 and 1300 through 2500 are obsolete. A loop or table over this
        /// group cannot assume a uniform status and must list the active names explicitly.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_0100 = 1118449554u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_0300 = 1131500427u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_0500 = 4134178633u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_0700 = 4083250871u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_0900 = 3709999046u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_1300 = 1961328415u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_1500 = 1080712368u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_1700 = 2299697052u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_1900 = 2986861903u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_2100 = 2856026118u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_2300 = 729864059u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_2500 = 1606979302u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_0880 = 676708213u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_1500_0200 = 3942644501u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_1500_0400 = 2950743680u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_1500_0600 = 1639430507u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_1500_1000 = 3661054760u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0035 = 3682673114u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0050 = 4208456294u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_0100 = 2422210636u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_0300 = 3139221561u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_1000 = 1086593328u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_1200 = 3101604221u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_1400 = 4141758922u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_1600 = 3244310184u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_1800 = 2454708263u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_2000 = 2028200965u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0350 = 115192344u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0360 = 1009292058u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0400_0100 = 3017485749u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0400_0300 = 763387447u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0400_0500 = 27084052u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0450 = 4040789583u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0360 = 3479574893u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0540 = 2262869931u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0710 = 2473293238u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_0050 = 668527229u;
        /// <summary>
        /// Each use of a const takes its value when the using code is built. Deleting one of these
        /// obsolete constants therefore affects only source that still names it, which then fails
        /// to compile, while code built earlier keeps the number it already holds. Changing a value
        /// here likewise reaches only code rebuilt afterwards.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_1280 = 3447973533u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_1295 = 694085799u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0100_0600 = 1244077488u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0190 = 240698161u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_0070_0100 = 2834907960u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_0070_0300 = 3883673259u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0010_0900 = 431758711u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0010_1200 = 2654069832u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_0500 = 806496082u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0010_0300 = 372375970u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0010_0500 = 1290742537u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0010_0700 = 655678656u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0010_1000 = 3959173322u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0010_1300 = 2768098127u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0020 = 1519831404u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_0500 = 2455158380u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_2800 = 740326700u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_0051 = 1874815685u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0005 = 1452455433u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0015 = 4020954938u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0041 = 3794982109u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0057 = 828543201u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0099 = 503693525u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_1500 = 3128299634u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_1700 = 2231478331u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0200_1900 = 3638764304u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0300_0500 = 2898700120u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0720 = 2984718477u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0820 = 2582622771u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_0020 = 1672499310u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_0425 = 4237771042u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_0426 = 1692035506u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_2105 = 3056776055u;
        /// <summary>
        /// Obsolete IDs are still members of the class. Reflection such as Type.GetFields with
        /// public and static binding flags returns them, with IsLiteral true, alongside the active
        /// ones. Any code that enumerates this class's IDs must test for ObsoleteAttribute itself
        /// if it should skip them.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C03_PL0050_9998 = 718698620u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C03_PL0050_9999 = 749644030u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_0890 = 2994694325u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_PL0050_1550 = 1576734189u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0011 = 329095318u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0021 = 2292641392u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0025 = 1559690132u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0040 = 4115227292u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0420 = 3761180334u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0430 = 3272511424u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_0010 = 2055558171u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_0610 = 3396437014u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_9998 = 987723716u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_9999 = 501815079u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_PL0050_0230 = 1964695651u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_PL0050_1300 = 3504074829u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_PL0050_1400 = 464001472u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_PL0050_1500 = 1942565869u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_PL0050_1690 = 3107339683u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_PL0050_1710 = 1072975918u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_PL0050_1730 = 3799833450u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_PL0050_1750 = 513973297u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_PL0050_1770 = 3381919047u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0110 = 429309999u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0120 = 1622362975u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0130 = 18843661u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0140 = 3405535815u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0150 = 1341929178u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0160 = 252309047u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0170 = 442904534u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C43_PL0050_0100 = 649811568u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C43_PL0050_0110 = 2053181255u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0480 = 3841977427u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0500 = 2343645341u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0520 = 948731943u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0540 = 4011238898u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0610 = 1476976171u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0630 = 398652658u;
        /// <summary>
        /// 1405 here and 1403 further down are obsolete while 1402 stays active, so the nearest
        /// number to an obsolete ID is not a known replacement for it.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_1405 = 3538112208u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0200 = 3840309116u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C04_PL0050_9999 = 1933001668u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0510 = 1831277489u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_PL0050_0530 = 2626132351u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C43_PL0050_0680 = 2666367713u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_1403 = 228799921u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_5005 = 566931615u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_5030 = 3314374889u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0356 = 1929277266u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0366 = 2827507777u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0810 = 2461278006u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_0660 = 3529564716u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_5130 = 2924425008u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C35_PL0050_5150 = 3220712784u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0250_0600 = 1573815411u;
        /// <summary>
        /// The four COMMON IDs 0100, 0110, 0120 and 0265 are the only obsolete COMMON constants;
        /// every other COMMON ID, from 0130 to 0270 with its sub-numbers, stays active. No member
        /// of the class maps an obsolete ID to a replacement, so moving a caller off one of these
        /// needs the replacement chosen outside this class.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_PL0050_0100 = 383044157u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_PL0050_0110 = 3472101881u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_PL0050_0120 = 2725137801u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_PL0050_0265 = 2079053998u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_0730 = 2607889791u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C33_PL0050_5170 = 2078955572u;
        /// <summary>
        /// All 21 EXTRA constants, 0100 to 0300 in steps of 10, sit in the obsolete run, and no
        /// EXTRA ID is active anywhere in the class. Code that still selects one of them keeps
        /// compiling with warnings until the constants are deleted.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0100 = 2363500268u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0110 = 3581466049u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0120 = 1793397223u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0130 = 759893423u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0140 = 4051331668u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0150 = 4194534045u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0160 = 3757038269u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0170 = 1997875364u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0180 = 943488172u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0190 = 792874893u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0200 = 1125558095u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0210 = 2895023275u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0220 = 277577589u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0230 = 3848598634u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0240 = 4014274528u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0250 = 3492813729u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0260 = 2046043858u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0270 = 117257911u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0280 = 889014901u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0290 = 146386067u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_EXTRA_PL0050_0300 = 3788099155u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_PL0050_1500 = 1721704846u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_PL0050_0201 = 4199570920u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_PL0050_0020 = 2655032420u;
        /// <summary>
        /// This is the only constant whose name starts with SND_AUTO_ rather than SND_MSG_. It
        /// shares its tail with SND_MSG_C01_PL0050_1600, yet that active constant holds 4215982060
        /// while this one holds 1751482462. The prefix is part of the identity, and the two are not
        /// interchangeable.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_AUTO_C01_PL0050_1600 = 1751482462u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0010 = 2686131491u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0020 = 24864308u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0030 = 1267015981u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0040 = 836432008u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0060 = 3015868076u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0080 = 3459641672u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0090 = 385250458u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0150 = 389086569u;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_0220 = 2247723303u;
        /// <summary>
        /// The last entry is SND_MSG_C01_PL0050_1900 with no second group, and it is obsolete. By
        /// contrast, _1900_0200, _1900_0400 and _1910 remain active and _1900_0600 is obsolete, so
        /// a bare base name and its suffixed forms carry separate status. The attribute leaves the
        /// value itself unchanged; only the compile warnings differ.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C01_PL0050_1900 = 1810680744u;
    }
}
