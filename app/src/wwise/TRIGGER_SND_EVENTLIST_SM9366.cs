/*
 * Lists a break trigger ID and numbered COLLIDE and SLIDE trigger ID pairs, many with the same
 * names and values as in SM9365. Only pairs 0 to 8 are live here. Twenty-eight further pairs,
 * including 9 through 27, which SM9365 partly keeps live, are marked System.Obsolete, so
 * references to them compile with a warning. Declaration order has no effect on const members, so
 * listing 4 to 8 before 0 to 3 changes nothing for callers. The suffixes are names only, and the
 * values are not sequential.
 */
namespace app.wwise
{
    class TRIGGER_SND_EVENTLIST_SM9366 : TRIGGER_BASE
    {
        /// <summary>
        /// Same value as SND_DF_SM_SE_BREAK in SM9365, so the break ID is identical whichever of
        /// the two classes a caller names.
        /// </summary>
        public const uint SND_DF_SM_SE_BREAK = 2588460047;
        /// <summary>
        /// Live pairs 4 to 8 come first and 0 to 3 follow. Every live pair has the same values as
        /// its namesake in SM9365.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_4 = 2530982297;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_4 = 3628883682;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_5 = 1106540358;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_5 = 4143627498;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_6 = 1157849491;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_6 = 1286885982;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_7 = 1054209054;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_7 = 1060277311;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_8 = 2211981908;
        /// <summary>
        /// 8 is the highest live number in this class, against 19 in SM9365.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_8 = 1965333098;
        /// <summary>
        /// Pair 0 is COLLIDE_S_0 = 1333148252 and SLIDE_S_0 = 3184921859, two unrelated numbers, so
        /// the pairing exists only through the suffix.
        /// </summary>
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_0 = 1333148252;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_0 = 3184921859;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_1 = 3318841435;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_1 = 4173706789;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_2 = 4214670020;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_2 = 1933841560;
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_3 = 3539773421;
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_3 = 1184059508;
        /// <summary>
        /// Every member from here to the end carries Obsolete without the error flag, so uses warn
        /// but still build. The live set of this class is therefore exactly 0 to 8.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_258 = 778627804;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_258 = 4249736951;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_259 = 2448184841;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_259 = 800405550;
        /// <summary>
        /// 286 is declared before 285. Order is irrelevant for consts, but someone scanning for
        /// ascending numbers can miss one.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_286 = 2401691515;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_286 = 2491343298;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_285 = 218406264;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_285 = 3260863437;
        /// <summary>
        /// 93, 130, 171, 245 and 257, like 258, 259, 285 and 286, have no entry in SM9365, so of
        /// the two classes only this one declares them.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_93 = 1167977945;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_93 = 4256832187;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_130 = 1493986609;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_130 = 580978607;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_171 = 2788975316;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_171 = 4121426847;
        /// <summary>
        /// 245 and 257 are numerically near 258 and 259 but are declared apart from them, after
        /// 171.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_245 = 2032886795;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_245 = 3895542641;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_257 = 4076804870;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_257 = 2602625567;
        /// <summary>
        /// 25 to 27 repeat SM9365's obsolete 25 to 27 with identical values.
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
        /// 9 through 19 are obsolete here but live in SM9365 under the same values. For example,
        /// COLLIDE_S_9 is 3344366294 in both, so the SM9365 constant gives the same ID without the
        /// warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_9 = 3344366294;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_9 = 3437840084;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_10 = 420289935;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_10 = 3890857123;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_11 = 2854552881;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_11 = 3986274116;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_12 = 1181611402;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_12 = 2128359464;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_13 = 813739167;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_13 = 1148665065;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_14 = 4226621638;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_14 = 3998690869;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_15 = 2640834471;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_15 = 2252440803;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_16 = 3514307051;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_16 = 1633540436;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_17 = 1788677880;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_17 = 1478643684;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_18 = 1957363539;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_18 = 3304405745;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_19 = 1445931821;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_19 = 2986940786;
        /// <summary>
        /// 20 through 24 are obsolete in both classes with matching values, so neither class offers
        /// a warning-free name for these numbers.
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
        /// <summary>
        /// 23 is 2126701491 and 2167188233, the same pair SM9365 declares for 23.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_23 = 2126701491;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_23 = 2167188233;
        /// <summary>
        /// This is the last member. Deleting any obsolete constant turns every remaining use of it
        /// into a compile error rather than a warning.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_24 = 2459814733;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_24 = 2543742448;
    }
}
