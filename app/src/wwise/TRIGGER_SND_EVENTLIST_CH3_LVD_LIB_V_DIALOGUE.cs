/*
 * Declares the CH3 dialogue trigger IDs as uint constants, with live ones first and those under
 * Obsolete after them. Names follow SND_MSG_ plus a C or F40 prefix, an EM part and a four-digit
 * number. Declaration order does not follow that number, so entries are found by name rather than
 * by position. Obsolete entries still compile, but each reference raises a warning with the
 * removal notice, and System is imported for that attribute.
 */
using System;

namespace app.wwise
{
    internal class TRIGGER_SND_EVENTLIST_CH3_LVD_LIB_V_DIALOGUE : TRIGGER_BASE
    {
        public const uint SND_MSG_C33_EM3550_0400 = 3242560373u;

        /// <summary>
        /// The C34_EM3250 entries are not in numeric order: 0410 sits between 0130 and 0135, and
        /// 0131 to 0133 come after 0414. Since these are constants, their order affects nothing.
        /// </summary>
        public const uint SND_MSG_C34_EM3250_0115 = 376322117u;

        public const uint SND_MSG_C34_EM3250_0120 = 1047618730u;

        public const uint SND_MSG_C34_EM3250_0125 = 2870947535u;

        public const uint SND_MSG_C34_EM3250_0130 = 1628633361u;

        public const uint SND_MSG_C34_EM3250_0410 = 3831213972u;

        public const uint SND_MSG_C34_EM3250_0135 = 197386560u;

        public const uint SND_MSG_C34_EM3250_0140 = 2251095538u;

        public const uint SND_MSG_C34_EM3250_0145 = 1838327457u;

        public const uint SND_MSG_C34_EM3250_0150 = 1767116402u;

        public const uint SND_MSG_C34_EM3250_0440 = 698390190u;

        public const uint SND_MSG_C34_EM3250_0450 = 2897129094u;

        public const uint SND_MSG_C34_EM3250_0460 = 851194720u;

        public const uint SND_MSG_C34_EM3250_0411 = 2271140143u;

        public const uint SND_MSG_C34_EM3250_0413 = 3055559235u;

        public const uint SND_MSG_C34_EM3250_0414 = 1319437608u;

        public const uint SND_MSG_C34_EM3250_0131 = 3019215271u;

        public const uint SND_MSG_C34_EM3250_0132 = 195551682u;

        public const uint SND_MSG_C34_EM3250_0133 = 530291449u;

        /// <summary>
        /// A C33_EM3250 entry, separate from C34_EM3250_0120 above and with its own value.
        /// </summary>
        public const uint SND_MSG_C33_EM3250_0120 = 1353348149u;

        /// <summary>
        /// The 9000-series entries for C31 and C33 span several EM parts, and each has its own
        /// value.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_9000 = 1820284407u;

        public const uint SND_MSG_C33_EM3650_9000 = 2079958147u;

        public const uint SND_MSG_C33_EM3650_9100 = 504224010u;

        public const uint SND_MSG_C33_EM3650_9200 = 2838196989u;

        /// <summary>
        /// Numbers 0181 to 0184 are split across EM3050, EM3150 and EM3250, so the number alone
        /// does not pick the entry.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_0181 = 2915426498u;

        public const uint SND_MSG_C31_EM3050_0184 = 2732118738u;

        public const uint SND_MSG_C31_EM3150_0182 = 2436372922u;

        public const uint SND_MSG_C31_EM3250_0183 = 3234958564u;

        public const uint SND_MSG_C33_EM3150_9000 = 558977188u;

        /// <summary>
        /// Pairs by number with 0825, which is declared at the end of the live block.
        /// </summary>
        public const uint SND_MSG_C34_EM3250_0820 = 4141002925u;

        /// <summary>
        /// Numbers 0242 to 0245 alternate between EM3050 and EM3250 names.
        /// </summary>
        public const uint SND_MSG_C31_EM3050_0243 = 2683663226u;

        public const uint SND_MSG_C31_EM3050_0245 = 1647968169u;

        public const uint SND_MSG_C31_EM3250_0242 = 426027136u;

        public const uint SND_MSG_C31_EM3250_0244 = 3698498960u;

        public const uint SND_MSG_C33_EM3150_3140 = 3119843010u;

        public const uint SND_MSG_C34_EM3250_0155 = 4014419122u;

        public const uint SND_MSG_C34_EM3250_0160 = 295103023u;

        /// <summary>
        /// Completes the 0410 to 0414 run of C34_EM3250 entries declared earlier.
        /// </summary>
        public const uint SND_MSG_C34_EM3250_0412 = 1120869661u;

        /// <summary>
        /// From here the C34_EM3250 entries rise from 0500 to 0640 in declaration order.
        /// </summary>
        public const uint SND_MSG_C34_EM3250_0500 = 1167056055u;

        public const uint SND_MSG_C34_EM3250_0510 = 2744171423u;

        public const uint SND_MSG_C34_EM3250_0520 = 2565314996u;

        public const uint SND_MSG_C34_EM3250_0530 = 3656822298u;

        public const uint SND_MSG_C34_EM3250_0550 = 969647649u;

        public const uint SND_MSG_C34_EM3250_0560 = 2595060859u;

        public const uint SND_MSG_C34_EM3250_0570 = 4135715942u;

        public const uint SND_MSG_C34_EM3250_0580 = 892283750u;

        public const uint SND_MSG_C34_EM3250_0590 = 2976177220u;

        public const uint SND_MSG_C34_EM3250_0600 = 1120771225u;

        public const uint SND_MSG_C34_EM3250_0610 = 1056608690u;

        public const uint SND_MSG_C34_EM3250_0620 = 859965105u;

        public const uint SND_MSG_C34_EM3250_0630 = 237544926u;

        public const uint SND_MSG_C34_EM3250_0640 = 229087940u;

        public const uint SND_MSG_C34_EM3250_0825 = 538025945u;

        /// <summary>
        /// Every entry from here on is Obsolete, so each reference compiles with a warning, and
        /// none of these values matches a live entry above.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3050_0150 = 1923776051u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3050_0160 = 2254145990u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3050_0170 = 89575611u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3050_0180 = 810718957u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM3050_6330 = 4213456402u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM6150_0155 = 997103788u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM6150_0165 = 2859463598u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C31_EM6150_0175 = 2142527816u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C32_EM3050_5130 = 3249494629u;

        /// <summary>
        /// The F40 entries appear only among the Obsolete ones in this class.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0310 = 4191448739u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0315 = 3263863459u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0320 = 577454225u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0321 = 3156640642u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0325 = 497022038u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0335 = 3346814938u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0340 = 3842673438u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0345 = 3631429059u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0350 = 3850783662u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_F40_EM3250_0355 = 1301628200u;

        /// <summary>
        /// C34_EM3250_0400 and 0365 are Obsolete, while neighbouring C34_EM3250 numbers above stay
        /// live.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_EM3250_0400 = 4286026370u;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_MSG_C34_EM3250_0365 = 364612263u;
    }
}
