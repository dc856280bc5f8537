/*
 * Lists uint trigger IDs as constants on a TRIGGER_BASE subclass: five current ones, then fifteen
 * Obsolete groups of five. Each group repeats the same five base names with a suffix ranging from
 * P000 to P044, in the fixed order COLLIDE_L, COLLIDE_S, ROLL_HORIZONTAL_L, ROLL_HORIZONTAL_S,
 * ROLL_SLIDE_S. Every suffixed value differs from its unsuffixed counterpart, so a suffixed name
 * is not an alias. References to any Obsolete entry still build, with a warning carrying the
 * attribute's message.
 */
namespace app.wwise
{
    using System;

    internal class TRIGGER_SND_EVENTLIST_SM0267 : TRIGGER_BASE
    {
        /// <summary>
        /// These five unsuffixed names are the only current entries. Each Obsolete group below
        /// reuses them in this same order, so a missing or misplaced suffixed entry shows up as a
        /// break in the five-name pattern.
        /// </summary>
        public const uint SND_PHY_SM_SE_COLLIDE_L = 0x593bfb0a;
        public const uint SND_PHY_SM_SE_COLLIDE_S = 0xa28ca088;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L = 0x1635c6b3;
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S = 0xfa28605f;
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S = 0x207a9e56;

        /// <summary>
        /// Group P000 starts the Obsolete block. None of its values equals the current five above,
        /// so replacing a P000 name with its unsuffixed form changes the number read.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P000 = 0x262d4565;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P000 = 0xa3b7e99f;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P000 = 0xded5b6eb;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P000 = 0x920574e2;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P000 = 0xbc641c52;

        /// <summary>
        /// In group P002, ROLL_SLIDE_S_P002 is written 0x7c3d597 with seven hex digits; that is the
        /// same uint as 0x07c3d597.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P002 = 0x14955eec;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P002 = 0x8787f615;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P002 = 0x7dccea97;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P002 = 0x63121520;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P002 = 0x7c3d597;

        /// <summary>
        /// In group P003, ROLL_HORIZONTAL_S_P003 is 0x8746699, equal to 0x08746699; the short
        /// spelling still gives a full 32-bit uint.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P003 = 0x6905e19c;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P003 = 0xb24b7629;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P003 = 0x57e11747;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P003 = 0x8746699;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P003 = 0xf55a63f7;

        /// <summary>
        /// In group P005, COLLIDE_S_P005 is written 0xd860fd8, the same value as 0x0d860fd8.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P005 = 0x27867dbf;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P005 = 0xd860fd8;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P005 = 0xcf62ac04;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P005 = 0x4a789352;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P005 = 0x426cc864;

        /// <summary>
        /// Literals in group P006 such as 0x9d85b79d exceed int's maximum of 0x7fffffff, so C#
        /// types them as uint. Declaring these fields int would make such lines fail to build.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P006 = 0x3ca8d8a2;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P006 = 0x9d85b79d;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P006 = 0xaf575766;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P006 = 0x7daf5f14;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P006 = 0x93f019e8;

        /// <summary>
        /// Four of group P009's five values lie above 0x7fffffff. Reading one through an int, as in
        /// unchecked((int)0xf1782b17), gives a negative number.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P009 = 0xf1782b17;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P009 = 0xf3060b69;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P009 = 0xef64cf53;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P009 = 0x6680314e;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P009 = 0x8edf6190;

        /// <summary>
        /// Group P014 keeps the shared order, so the n-th entry of any group pairs with the n-th
        /// unsuffixed name at the top.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P014 = 0x3a3a40e2;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P014 = 0x41fedeec;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P014 = 0x215700eb;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P014 = 0x204f5ff4;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P014 = 0xbe1844ad;

        /// <summary>
        /// In group P017, ROLL_SLIDE_S_P017 is 0x1c5b1f, only six hex digits, the same value as
        /// 0x001c5b1f.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P017 = 0xd44341ed;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P017 = 0xd12bfecb;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P017 = 0x8352a3d1;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P017 = 0x936ff48f;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P017 = 0x1c5b1f;

        /// <summary>
        /// In group P024, ROLL_HORIZONTAL_S_P024 is written 0x353e71a, equal to 0x0353e71a.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P024 = 0x846e41d8;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P024 = 0x4de4f890;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P024 = 0x4917f808;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P024 = 0x353e71a;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P024 = 0xc2cc0236;

        /// <summary>
        /// Each name in group P026, as in every group, appears once in this class. A new group
        /// needs fresh names, since a repeated member name does not build.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P026 = 0x2c9d211b;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P026 = 0x481fed6c;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P026 = 0x436789f0;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P026 = 0xce7720ec;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P026 = 0x32886dba;

        /// <summary>
        /// Every entry in group P029 carries the same Obsolete message, so only the member name in
        /// the warning tells which group a reference uses.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P029 = 0xef46dd98;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P029 = 0x219454d1;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P029 = 0xf772dd2b;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P029 = 0x68368d7f;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P029 = 0x50418c48;

        /// <summary>
        /// Deleting group P035 would remove its names, and any reference to them would then stop
        /// building instead of only warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P035 = 0x4301d09f;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P035 = 0x46ba90c2;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P035 = 0xae40d7f4;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P035 = 0x30ef84ec;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P035 = 0x31f49cad;

        /// <summary>
        /// In group P038, COLLIDE_L_P038 is 0xe9bfe7, six hex digits, i.e. 0x00e9bfe7.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P038 = 0xe9bfe7;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P038 = 0xad97ecaf;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P038 = 0x38b0b9e7;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P038 = 0x14d48f97;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P038 = 0xab2cb307;

        /// <summary>
        /// Because these are const, group P041's numbers are fixed at build time and placed
        /// directly into the code that reads them.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P041 = 0x74014bef;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P041 = 0x73919453;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P041 = 0x955fcd2b;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P041 = 0xf30de5ab;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P041 = 0xf6b2a41b;

        /// <summary>
        /// Group P044 is the last group. Only the five unsuffixed names at the top can be used
        /// without an Obsolete warning.
        /// </summary>
        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_L_P044 = 0x6b3c6136;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_COLLIDE_S_P044 = 0x5c2ed042;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_L_P044 = 0x414b812e;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_HORIZONTAL_S_P044 = 0x263b7da4;

        [Obsolete("この Trigger ID は削除予定です")]
        public const uint SND_PHY_SM_SE_ROLL_SLIDE_S_P044 = 0x2bf5034f;
    }
}
