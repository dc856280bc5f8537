/*
 * Declares named uint trigger IDs for a set of numbered SND_MSG_C33_EM3150 messages as
 * compile-time constants in a class derived from TRIGGER_BASE. Only the number suffix tells the
 * constants apart. There are no methods, no state and no call order, and each value is inlined
 * where it is read. The obsolete members are grouped at the end and only raise compiler warnings.
 */
namespace app.wwise {
    // app.wwise.TRIGGER_SND_EVENTLIST_EM3650_V_DIALOGUE

    using System;



    internal class TRIGGER_SND_EVENTLIST_EM3650_V_DIALOGUE : TRIGGER_BASE {

        /// <summary>
        /// The four-digit suffix is not the ID: 0070 maps to 1404150942 and 0071 to 3504522572.
        /// Code holding a message number therefore needs an explicit table or switch over these
        /// constants to get the value.
        /// </summary>
        public const uint SND_MSG_C33_EM3150_0070 = 1404150942u;

        public const uint SND_MSG_C33_EM3150_0071 = 3504522572u;

        /// <summary>
        /// Suffix 0072 is not among the non-obsolete constants; it is declared with Obsolete at the
        /// end of the class. The same holds for 0086 to 0088, which fall between 0085 and 0089
        /// below.
        /// </summary>
        public const uint SND_MSG_C33_EM3150_0073 = 2294343132u;

        public const uint SND_MSG_C33_EM3150_0074 = 2606182393u;

        public const uint SND_MSG_C33_EM3150_0075 = 1742449120u;

        public const uint SND_MSG_C33_EM3150_0076 = 1082707964u;

        public const uint SND_MSG_C33_EM3150_0077 = 1406659891u;

        public const uint SND_MSG_C33_EM3150_0078 = 1791518548u;

        public const uint SND_MSG_C33_EM3150_0079 = 365588652u;

        public const uint SND_MSG_C33_EM3150_0080 = 959819043u;

        public const uint SND_MSG_C33_EM3150_0081 = 443581361u;

        public const uint SND_MSG_C33_EM3150_0082 = 2159913532u;

        public const uint SND_MSG_C33_EM3150_0083 = 400295627u;

        public const uint SND_MSG_C33_EM3150_0084 = 3205085225u;

        public const uint SND_MSG_C33_EM3150_0085 = 3661785503u;

        public const uint SND_MSG_C33_EM3150_0089 = 219709820u;

        public const uint SND_MSG_C33_EM3150_0090 = 3820201346u;

        public const uint SND_MSG_C33_EM3150_0091 = 2848382560u;

        public const uint SND_MSG_C33_EM3150_0092 = 1958940757u;

        public const uint SND_MSG_C33_EM3150_0093 = 621664426u;

        public const uint SND_MSG_C33_EM3150_0094 = 2627124315u;

        public const uint SND_MSG_C33_EM3150_0095 = 3853891496u;

        public const uint SND_MSG_C33_EM3150_0096 = 302714361u;

        public const uint SND_MSG_C33_EM3150_0097 = 2445374924u;

        public const uint SND_MSG_C33_EM3150_0098 = 2286715936u;

        /// <summary>
        /// The 5000 series runs from 5200 to 5800 in steps of 200, and 5000 itself appears only
        /// among the obsolete constants.
        /// </summary>
        public const uint SND_MSG_C33_EM3150_5200 = 1330995135u;

        public const uint SND_MSG_C33_EM3150_5400 = 3709776330u;

        public const uint SND_MSG_C33_EM3150_5600 = 206452742u;

        public const uint SND_MSG_C33_EM3150_5800 = 1230406346u;

        /// <summary>
        /// Of the 1000 series, only 1400 and 1500 are not obsolete; 1000 to 1300 and 1600 to 2200
        /// are declared obsolete below.
        /// </summary>
        public const uint SND_MSG_C33_EM3150_1400 = 1109528777u;

        public const uint SND_MSG_C33_EM3150_1500 = 1613091193u;

        /// <summary>
        /// The 8100 series steps by 10 up to 8230, then by 20 from 8250 to 8290, and ends at 8300.
        /// </summary>
        public const uint SND_MSG_C33_EM3150_8100 = 3798254464u;

        public const uint SND_MSG_C33_EM3150_8110 = 3803624014u;

        public const uint SND_MSG_C33_EM3150_8120 = 4291381121u;

        public const uint SND_MSG_C33_EM3150_8130 = 3401138088u;

        public const uint SND_MSG_C33_EM3150_8140 = 199692720u;

        public const uint SND_MSG_C33_EM3150_8150 = 514957291u;

        public const uint SND_MSG_C33_EM3150_8160 = 4039643532u;

        public const uint SND_MSG_C33_EM3150_8170 = 256838643u;

        public const uint SND_MSG_C33_EM3150_8180 = 2368815425u;

        /// <summary>
        /// Suffix 8190 maps to 7938440, the smallest value in this class, which shows that the
        /// values do not follow suffix order.
        /// </summary>
        public const uint SND_MSG_C33_EM3150_8190 = 7938440u;

        public const uint SND_MSG_C33_EM3150_8200 = 3564619452u;

        public const uint SND_MSG_C33_EM3150_8210 = 849880440u;

        public const uint SND_MSG_C33_EM3150_8220 = 476476435u;

        public const uint SND_MSG_C33_EM3150_8230 = 4044791904u;

        public const uint SND_MSG_C33_EM3150_8250 = 2659041298u;

        public const uint SND_MSG_C33_EM3150_8270 = 1996489620u;

        public const uint SND_MSG_C33_EM3150_8290 = 1232804261u;

        public const uint SND_MSG_C33_EM3150_8300 = 953516925u;

        /// <summary>
        /// Each obsolete member passes false as the attribute's second argument, so references
        /// still compile, with a warning showing the message. The constants keep their values, so
        /// copies already inlined into callers stay the same.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_0072 = 594264125u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_0086 = 1624917066u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_0087 = 3580801589u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_0088 = 568678396u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_5000 = 1363040148u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_1000 = 1679344855u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_1100 = 1554795699u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_1200 = 2269869660u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_1300 = 3022956022u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_1600 = 3205543891u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_1700 = 85661615u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_1800 = 709526003u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_1900 = 172352189u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_2000 = 188704521u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_2100 = 1017508451u;

        [Obsolete("この Trigger ID は削除予定です", false)]
        public const uint SND_MSG_C33_EM3150_2200 = 3559175812u;
    }
}
