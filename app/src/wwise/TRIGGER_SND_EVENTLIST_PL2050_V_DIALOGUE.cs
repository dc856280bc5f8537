/*
 * Holds uint trigger IDs named SND_MSG_... in one internal class. Despite the class name, the
 * entries carry EM2050 tags and a few EM3550 tags, grouped by prefixes such as F30, C41, F50, C00,
 * COMMON and EXTRA. Each constant is independent: neither its position nor its numeric suffix
 * plays any part in its value. Nothing here computes or checks the numbers, so a mistyped digit
 * compiles without complaint. Current entries come first and those under Obsolete attributes
 * follow; using one of the latter gives a compiler warning, not an error.
 */
namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_PL2050_V_DIALOGUE : TRIGGER_BASE
    {
        /// <summary>
        /// Suffixes here rise in steps of five or ten, but the values do not follow them. For
        /// example, 0430 is 1136749909 while 0435 is 275096110, so no ID can be worked out from its
        /// neighbours.
        /// </summary>
        public const uint SND_MSG_F30_EM2050_0430 = 1136749909;
        public const uint SND_MSG_F30_EM2050_0435 = 275096110;
        public const uint SND_MSG_F30_EM2050_0440 = 1268509955;
        public const uint SND_MSG_F30_EM2050_0520 = 61519358;
        public const uint SND_MSG_F30_EM2050_0525 = 3222816198;
        public const uint SND_MSG_F30_EM2050_0530 = 2013005428;
        /// <summary>
        /// The C41 run is not kept in suffix order across the class. 1220, 0450, 0900, 1150 and
        /// 0220 are added further down and 1000 sits inside the COMMON run, so search the whole
        /// class before adding a suffix.
        /// </summary>
        public const uint SND_MSG_C41_EM2050_0210 = 2085722422;
        public const uint SND_MSG_C41_EM2050_0230 = 983246266;
        public const uint SND_MSG_C41_EM2050_0270 = 644315644;
        public const uint SND_MSG_C41_EM2050_0410 = 1839207065;
        public const uint SND_MSG_C41_EM2050_0990 = 2159546542;
        public const uint SND_MSG_C41_EM2050_1060 = 734126296;
        public const uint SND_MSG_C41_EM2050_1070 = 1131237626;
        public const uint SND_MSG_C41_EM2050_1090 = 1757853787;
        public const uint SND_MSG_C41_EM2050_1120 = 1294263219;
        public const uint SND_MSG_C41_EM2050_1130 = 604963981;
        public const uint SND_MSG_C41_EM2050_1170 = 1079564402;
        public const uint SND_MSG_C41_EM2050_1190 = 300751671;
        /// <summary>
        /// Because each value is a const, code in this assembly gets the number copied in at
        /// compile time. Editing one here changes its users only once they are rebuilt, and since
        /// the class is internal, one build of this assembly covers every use.
        /// </summary>
        public const uint SND_MSG_F50_EM2050_0500 = 2990624299;
        public const uint SND_MSG_F50_EM2050_0510 = 3421189416;
        public const uint SND_MSG_F50_EM2050_0520 = 661591790;
        public const uint SND_MSG_F50_EM2050_0530 = 2968857655;
        public const uint SND_MSG_F50_EM2050_0570 = 3261017682;
        public const uint SND_MSG_F50_EM2050_0580 = 812174167;
        public const uint SND_MSG_F50_EM2050_0630 = 3594811789;
        public const uint SND_MSG_F50_EM2050_0680 = 1364519351;
        public const uint SND_MSG_F50_EM2050_0690 = 451011831;
        public const uint SND_MSG_F50_EM2050_0710 = 3816490205;
        public const uint SND_MSG_F50_EM2050_0800 = 2503695441;
        public const uint SND_MSG_F50_EM2050_0850 = 928912310;
        public const uint SND_MSG_C41_EM2050_1220 = 1832767775;
        public const uint SND_MSG_C41_EM2050_0450 = 2297095259;
        public const uint SND_MSG_C41_EM2050_0900 = 328165683;
        public const uint SND_MSG_C41_EM2050_1150 = 1828043654;
        public const uint SND_MSG_C41_EM2050_0220 = 3150201439;
        /// <summary>
        /// C00_EM2050_0800 and C00_EM2050_1300 are the only C00 entries not marked obsolete; every
        /// other C00 name is in the obsolete block below.
        /// </summary>
        public const uint SND_MSG_C00_EM2050_0800 = 3448817908;
        /// <summary>
        /// 0401 is current, while 0400, 0409, 0410 and further F30 entries sit in the obsolete
        /// block, so a nearby suffix does not tell whether a name compiles without a warning.
        /// </summary>
        public const uint SND_MSG_F30_EM2050_0401 = 3827446631;
        public const uint SND_MSG_F30_EM2050_0540 = 369333872;
        public const uint SND_MSG_C41_EM2050_0360 = 126732207;
        public const uint SND_MSG_C41_EM2050_1191 = 3263466130;
        public const uint SND_MSG_F50_EM2050_0525 = 1284213460;
        /// <summary>
        /// 0561, 0562 and 0565 are current while 0560 is obsolete; in the same way, 0622 and 0624
        /// below are current while 0620 is obsolete.
        /// </summary>
        public const uint SND_MSG_F50_EM2050_0561 = 1301868860;
        public const uint SND_MSG_F50_EM2050_0562 = 2301703039;
        public const uint SND_MSG_F50_EM2050_0565 = 3531820438;
        public const uint SND_MSG_F50_EM2050_0610 = 392733504;
        public const uint SND_MSG_F50_EM2050_0622 = 10886739;
        public const uint SND_MSG_F50_EM2050_0624 = 4081207470;
        public const uint SND_MSG_F50_EM2050_0654 = 2688407497;
        public const uint SND_MSG_C00_EM2050_1300 = 4246703151;
        /// <summary>
        /// F50 0540 stays current, while 0541 is listed as obsolete further down.
        /// </summary>
        public const uint SND_MSG_F50_EM2050_0540 = 1947967459;
        public const uint SND_MSG_F50_EM2050_0640 = 1215212532;
        public const uint SND_MSG_F50_EM2050_0651 = 1007494384;
        public const uint SND_MSG_C41_EM2050_0421 = 4077435923;
        /// <summary>
        /// EM3550-tagged entries live in this class alongside the EM2050 ones. C41_EM3550_0910,
        /// C41_EM3550_0995 and C43_EM3550_0205 are current, and C41_EM3550_0395 is obsolete.
        /// </summary>
        public const uint SND_MSG_C41_EM3550_0910 = 1160526617;
        public const uint SND_MSG_C41_EM3550_0995 = 665751616;
        public const uint SND_MSG_C43_EM3550_0205 = 1490164397;
        /// <summary>
        /// COMMON entries 0130 to 0260 are current here. Their sub-numbered IDs such as 0131 are
        /// declared after the EXTRA run rather than next to their parent.
        /// </summary>
        public const uint SND_MSG_COMMON_EM2050_0130 = 2533888322;
        public const uint SND_MSG_COMMON_EM2050_0140 = 2655892357;
        public const uint SND_MSG_COMMON_EM2050_0150 = 2172018762;
        public const uint SND_MSG_COMMON_EM2050_0160 = 1425064213;
        public const uint SND_MSG_COMMON_EM2050_0170 = 1016256616;
        public const uint SND_MSG_COMMON_EM2050_0180 = 3305607568;
        public const uint SND_MSG_COMMON_EM2050_0190 = 598073399;
        public const uint SND_MSG_COMMON_EM2050_0200 = 304936677;
        public const uint SND_MSG_COMMON_EM2050_0210 = 819921187;
        public const uint SND_MSG_COMMON_EM2050_0220 = 2780105464;
        public const uint SND_MSG_COMMON_EM2050_0230 = 3916992346;
        public const uint SND_MSG_COMMON_EM2050_0240 = 2218387151;
        public const uint SND_MSG_C41_EM2050_1000 = 2045318989;
        public const uint SND_MSG_COMMON_EM2050_0250 = 3654880400;
        public const uint SND_MSG_COMMON_EM2050_0260 = 2841691098;
        /// <summary>
        /// No EXTRA entry is marked obsolete; the run rises by ten from 0100 to 0300, with one
        /// constant for each step.
        /// </summary>
        public const uint SND_MSG_EXTRA_EM2050_0100 = 2046541518;
        public const uint SND_MSG_EXTRA_EM2050_0110 = 2598458094;
        public const uint SND_MSG_EXTRA_EM2050_0120 = 2301787411;
        public const uint SND_MSG_EXTRA_EM2050_0130 = 3696505967;
        public const uint SND_MSG_EXTRA_EM2050_0140 = 2114985516;
        public const uint SND_MSG_EXTRA_EM2050_0150 = 3739574143;
        public const uint SND_MSG_EXTRA_EM2050_0160 = 1673969103;
        public const uint SND_MSG_EXTRA_EM2050_0170 = 1971483323;
        public const uint SND_MSG_EXTRA_EM2050_0180 = 316037814;
        public const uint SND_MSG_EXTRA_EM2050_0190 = 3655315197;
        public const uint SND_MSG_EXTRA_EM2050_0200 = 3551464874;
        public const uint SND_MSG_EXTRA_EM2050_0210 = 2139823272;
        public const uint SND_MSG_EXTRA_EM2050_0220 = 1026331038;
        public const uint SND_MSG_EXTRA_EM2050_0230 = 827730057;
        public const uint SND_MSG_EXTRA_EM2050_0240 = 3290987912;
        public const uint SND_MSG_EXTRA_EM2050_0250 = 3061199121;
        public const uint SND_MSG_EXTRA_EM2050_0260 = 2879839321;
        public const uint SND_MSG_EXTRA_EM2050_0270 = 571729145;
        public const uint SND_MSG_EXTRA_EM2050_0280 = 143943121;
        public const uint SND_MSG_EXTRA_EM2050_0290 = 1688003307;
        public const uint SND_MSG_EXTRA_EM2050_0300 = 2181042040;
        /// <summary>
        /// These two F30 entries use a 5xxx suffix and are listed after the EXTRA run; nothing in
        /// the class groups them with the 04xx and 05xx F30 entries.
        /// </summary>
        public const uint SND_MSG_F30_EM2050_5160 = 2299936801;
        public const uint SND_MSG_F30_EM2050_5180 = 4082806330;
        /// <summary>
        /// Sub-numbered COMMON entries are separate IDs, not offsets from their parent. 0130 is
        /// 2533888322, while 0131 is 3953192109 and 0132 is 776055300.
        /// </summary>
        public const uint SND_MSG_COMMON_EM2050_0131 = 3953192109;
        public const uint SND_MSG_COMMON_EM2050_0132 = 776055300;
        public const uint SND_MSG_COMMON_EM2050_0141 = 1158988903;
        public const uint SND_MSG_COMMON_EM2050_0142 = 2877956532;
        public const uint SND_MSG_COMMON_EM2050_0151 = 3810578971;
        public const uint SND_MSG_COMMON_EM2050_0152 = 2903725285;
        public const uint SND_MSG_COMMON_EM2050_0161 = 1131389818;
        public const uint SND_MSG_COMMON_EM2050_0162 = 3064000216;
        public const uint SND_MSG_COMMON_EM2050_0171 = 3264685351;
        public const uint SND_MSG_COMMON_EM2050_0181 = 4230204948;
        public const uint SND_MSG_COMMON_EM2050_0182 = 3297803179;
        public const uint SND_MSG_COMMON_EM2050_0183 = 2177873899;
        public const uint SND_MSG_COMMON_EM2050_0191 = 2382210268;
        public const uint SND_MSG_COMMON_EM2050_0192 = 2591464489;
        public const uint SND_MSG_COMMON_EM2050_0193 = 1707354787;
        public const uint SND_MSG_COMMON_EM2050_0194 = 2505492685;
        public const uint SND_MSG_COMMON_EM2050_0201 = 861399849;
        public const uint SND_MSG_COMMON_EM2050_0211 = 1027693733;
        public const uint SND_MSG_COMMON_EM2050_0221 = 1754459702;
        public const uint SND_MSG_COMMON_EM2050_0222 = 4186477475;
        public const uint SND_MSG_COMMON_EM2050_0231 = 282739068;
        public const uint SND_MSG_COMMON_EM2050_0232 = 1164606868;
        public const uint SND_MSG_COMMON_EM2050_0233 = 35860876;
        public const uint SND_MSG_COMMON_EM2050_0234 = 3692936419;
        public const uint SND_MSG_COMMON_EM2050_0235 = 3662693109;
        public const uint SND_MSG_COMMON_EM2050_0236 = 536931855;
        public const uint SND_MSG_COMMON_EM2050_0241 = 1053084249;
        public const uint SND_MSG_COMMON_EM2050_0242 = 1116752861;
        public const uint SND_MSG_COMMON_EM2050_0251 = 1789889033;
        /// <summary>
        /// 0405 to 0408 fill the gap between the current 0401 and the obsolete 0409, so the F30
        /// 04xx range mixes current and obsolete names.
        /// </summary>
        public const uint SND_MSG_F30_EM2050_0405 = 1261129129;
        public const uint SND_MSG_F30_EM2050_0406 = 1379714359;
        public const uint SND_MSG_F30_EM2050_0407 = 3903095665;
        public const uint SND_MSG_F30_EM2050_0408 = 1299872098;
        /// <summary>
        /// These F50 entries sit between suffixes already used above; their place at the end of the
        /// current entries has no effect on their values.
        /// </summary>
        public const uint SND_MSG_F50_EM2050_0515 = 3997733689;
        public const uint SND_MSG_F50_EM2050_0626 = 3746183414;

        /// <summary>
        /// Everything from here down carries an Obsolete attribute whose message says the trigger
        /// ID is due to be removed. Uses still compile with a warning. Deleting a constant instead
        /// turns each remaining use into a compile error, so search the assembly for the name
        /// first.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F30_EM2050_0410 = 251232742;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F30_EM2050_0415 = 178973688;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F30_EM2050_0420 = 27263493;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F30_EM2050_0425 = 1271480413;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F30_EM2050_0515 = 1019340987;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F30_EM2050_0409 = 834956806;
        /// <summary>
        /// Several obsolete C41_EM2050 entries have current neighbours above, such as 0330 and 0340
        /// beside the current 0360, so match the full name, not the suffix range.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0330 = 859410852;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0340 = 2348958821;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0370 = 936548040;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0390 = 849113098;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0430 = 3068743906;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0440 = 1452191661;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0460 = 502567787;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0910 = 1484747979;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0930 = 2434195676;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0940 = 774531456;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0950 = 1611714213;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0960 = 1936818430;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1080 = 769822594;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1100 = 93811502;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1110 = 2679147342;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1140 = 3168237646;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1160 = 1474837660;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1200 = 2987031846;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1210 = 1314547156;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0550 = 1930230951;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0560 = 2202064146;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0600 = 1497534510;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0620 = 4223408138;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0660 = 126929387;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0700 = 3904844194;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0720 = 3397676957;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0810 = 1280763142;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0820 = 7820526;
        /// <summary>
        /// The obsolete C00 names are spread across this block rather than kept together, so a
        /// search by name finds them where scanning this run would not.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM2050_0200 = 1317545253;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM2050_0900 = 3369039207;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM2050_1000 = 3981336084;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM2050_1400 = 1051785339;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_1175 = 2786527986;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM2050_0250 = 308550435;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM2050_0230 = 3732319262;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM2050_1310 = 29251651;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM2050_1320 = 587472873;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM2050_0240 = 3389801095;
        /// <summary>
        /// This is the only EM3550 name in the obsolete block.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C41_EM3550_0395 = 2717407406;
        /// <summary>
        /// COMMON 0100, 0110 and 0120 come before the current run that starts at 0130. Their
        /// values, such as 3167793699 for 0100, bear no relation to that run.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0100 = 3167793699;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0110 = 2290165883;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_COMMON_EM2050_0120 = 1796610491;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F50_EM2050_0541 = 664810240;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C00_EM2050_0100 = 3060681378;
        /// <summary>
        /// No C42 name appears outside this block, so every C42 constant in the class raises the
        /// obsolete warning when used.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0200 = 1402975970;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C42_EM2050_0300 = 2796744548;
        /// <summary>
        /// F30 0400 and 0450 are obsolete, and no current F30 name shares either suffix.
        /// </summary>
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F30_EM2050_0400 = 2841111320;
        [System.Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F30_EM2050_0450 = 4158270783;
    }
}
