/*
 * Lists a break trigger ID plus COLLIDE and SLIDE trigger IDs in numbered pairs. Pairs 0 to 19 are
 * live. Twenty-seven further pairs, including an unsuffixed pair, carry System.Obsolete without
 * the error flag, so any reference to them still compiles but raises a compiler warning with the
 * removal notice. The suffix numbers are names only, not indexes: the list jumps from 19 to 114,
 * 178, 34 and so on, and the values are not sequential, so code must name each constant rather
 * than compute one. Many values equal the same-named constants in SM9366.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9365 : TRIGGER_BASE
    {
        /// <summary>
        /// Shares its value with SND_DF_SM_SE_BREAK in SM9366, so the constant from either class
        /// yields the same ID.
        /// </summary>
        public const uint SND_DF_SM_SE_BREAK = 2588460047;
        /// <summary>
        /// Each live number n has COLLIDE_S_n next to SLIDE_S_n. The two values are unrelated, so a
        /// pair is linked only through the shared suffix in the names.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_0 = 1333148252;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_0 = 3184921859;
        /// <summary>
        /// The values for 0 through 8 equal the same-named constants in SM9366, where those numbers
        /// are also live.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_1 = 3318841435;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_1 = 4173706789;
        /// <summary>
        /// 4214670020 is above int.MaxValue (2147483647). This and similar values cannot be
        /// assigned to an int without an explicit unchecked conversion, so they fit only as uint.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_2 = 4214670020;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_2 = 1933841560;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_3 = 3539773421;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_3 = 1184059508;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_4 = 2530982297;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_4 = 3628883682;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_5 = 1106540358;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_5 = 4143627498;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_6 = 1157849491;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_6 = 1286885982;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_7 = 1054209054;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_7 = 1060277311;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_8 = 2211981908;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_8 = 1965333098;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_9 = 3344366294;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_9 = 3437840084;
        /// <summary>
        /// Numbers 9 through 19 are live here but marked obsolete in SM9366 with the same values.
        /// Referencing them through that class draws a warning, while this class does not.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_10 = 420289935;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_10 = 3890857123;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_11 = 2854552881;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_11 = 3986274116;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_12 = 1181611402;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_12 = 2128359464;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_13 = 813739167;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_13 = 1148665065;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_14 = 4226621638;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_14 = 3998690869;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_15 = 2640834471;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_15 = 2252440803;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_16 = 3514307051;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_16 = 1633540436;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_17 = 1788677880;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_17 = 1478643684;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_18 = 1957363539;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_18 = 3304405745;
        /// <summary>
        /// 19 is the last live number. 20 through 27 appear further down only as obsolete pairs, so
        /// the live set is exactly 0 to 19.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_19 = 1445931821;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_19 = 2986940786;
        /// <summary>
        /// Every constant from here to the end carries Obsolete without the error flag, so uses
        /// produce warnings rather than build failures, and the values stay usable.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_114 = 2060530617;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_114 = 1092708387;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_115 = 220731795;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_115 = 3386198770;
        /// <summary>
        /// The suffixes here are not in numeric order: 178 to 180 follow 115 and come before 34, so
        /// finding a number means scanning the whole list.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_178 = 2806637689;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_178 = 3822417642;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_179 = 3040212946;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_179 = 1994597631;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_180 = 1775635073;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_180 = 4097593766;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_34 = 3074265289;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_34 = 3376354478;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_35 = 2217456197;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_35 = 2142399069;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_45 = 3460150779;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_45 = 1889519858;
        /// <summary>
        /// Obsolete numbers such as 34, 35, 45, 52 and 114 have no live counterpart in this class,
        /// so removing them leaves no replacement with the same suffix.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_52 = 1005380201;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_52 = 3841230637;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_68 = 1234363718;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_68 = 2209875112;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_69 = 2197998109;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_69 = 616779620;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_74 = 1768407544;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_74 = 1415402332;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_77 = 4218908746;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_77 = 2806699352;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_78 = 934497256;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_78 = 3009595709;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_86 = 577565198;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_86 = 4155547443;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_87 = 1183172550;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_87 = 2630508328;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_88 = 2722788220;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_88 = 1454692492;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_89 = 1379091788;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_89 = 1823266873;
        /// <summary>
        /// This unsuffixed pair differs in value from the names without the PARTS segment. For
        /// example, SND_PHY_SM_SE_COLLIDE_S is 2727125128 in SM9344, while PARTS_COLLIDE_S here is
        /// 1933421599.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S = 1933421599;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S = 1223882069;
        /// <summary>
        /// 25 to 27, then 20 to 24, close the list out of order. All eight numbers from 20 to 27
        /// are present, and each is obsolete.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_25 = 3361072909;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_25 = 2556219424;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_26 = 1188525116;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_26 = 3646258244;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_27 = 4018629324;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_27 = 1907245420;
        /// <summary>
        /// 20 through 24 have the same values as the obsolete 20 through 24 in SM9366, so neither
        /// class gives a warning-free name for them.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_20 = 2993356501;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_20 = 1803845338;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_21 = 4096832552;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_21 = 1261571799;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_22 = 1313797978;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_22 = 3569847396;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_23 = 2126701491;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_23 = 2167188233;
        /// <summary>
        /// This is the last member. Deleting any obsolete constant turns every remaining use of it
        /// from a warning into a compile error.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_24 = 2459814733;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_24 = 2543742448;
    }
}
