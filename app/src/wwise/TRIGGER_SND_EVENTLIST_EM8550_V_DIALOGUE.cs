/*
 * Holds dialogue trigger IDs as uint constants: 29 active entries followed by a longer Obsolete
 * block. Callers read the values by name, and the compiler copies each value into the code that
 * uses it. Every active name carries C43 and EM8500, not the EM8550 in the class name. The
 * obsolete block holds further C43 EM8500 lines plus EM3550 lines under several prefixes. Any use
 * of an obsolete entry compiles with a warning rather than an error, so older callers keep
 * building until the entry is deleted.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM8550_V_DIALOGUE : TRIGGER_BASE
	{
		/// <summary>
		/// A search by the class's own EM8550 tag finds none of these names, because each one is
		/// spelled with EM8500.
		/// </summary>
		public const uint SND_MSG_C43_EM8500_0220 = 2739905842U;
		public const uint SND_MSG_C43_EM8500_0230 = 3759026700U;
		public const uint SND_MSG_C43_EM8500_0240 = 721853943U;
		public const uint SND_MSG_C43_EM8500_0280 = 3094169906U;
		public const uint SND_MSG_C43_EM8500_0290 = 4128830827U;
		public const uint SND_MSG_C43_EM8500_0300 = 1050807750U;
		public const uint SND_MSG_C43_EM8500_0310 = 2214556945U;
		public const uint SND_MSG_C43_EM8500_0340 = 3351322859U;
		public const uint SND_MSG_C43_EM8500_0350 = 519786479U;
		public const uint SND_MSG_C43_EM8500_0360 = 4166095887U;
		public const uint SND_MSG_C43_EM8500_0370 = 939999401U;
		public const uint SND_MSG_C43_EM8500_0380 = 2069850662U;
		/// <summary>
		/// Suffixes skipped in the active run reappear in the obsolete block. For example, 0390 and
		/// 0400 sit between 0380 and 0410 here but are marked Obsolete below. Re-adding one means
		/// moving it up rather than declaring a second constant with the same name, which would not
		/// compile.
		/// </summary>
		public const uint SND_MSG_C43_EM8500_0410 = 2268306057U;
		public const uint SND_MSG_C43_EM8500_0420 = 1287743838U;
		public const uint SND_MSG_C43_EM8500_0430 = 2225416928U;
		public const uint SND_MSG_C43_EM8500_0440 = 365722898U;
		public const uint SND_MSG_C43_EM8500_0450 = 2498423797U;
		public const uint SND_MSG_C43_EM8500_0460 = 3985738778U;
		public const uint SND_MSG_C43_EM8500_0470 = 1082727675U;
		public const uint SND_MSG_C43_EM8500_0480 = 2771803112U;
		public const uint SND_MSG_C43_EM8500_0490 = 3458873581U;
		public const uint SND_MSG_C43_EM8500_0500 = 784798036U;
		public const uint SND_MSG_C43_EM8500_0570 = 1251355419U;
		public const uint SND_MSG_C43_EM8500_0580 = 725070135U;
		public const uint SND_MSG_C43_EM8500_0670 = 758248313U;
		/// <summary>
		/// 0659 is declared after 0670 and before 0671. Declaration order has no effect on const
		/// access, so the list cannot be assumed to be sorted by suffix.
		/// </summary>
		public const uint SND_MSG_C43_EM8500_0659 = 873595532U;
		public const uint SND_MSG_C43_EM8500_0671 = 2200244227U;
		public const uint SND_MSG_C43_EM8500_0672 = 3888369765U;
		public const uint SND_MSG_C43_EM8500_0680 = 2030917007U;
		
		/// <summary>
		/// Every entry from here down is marked Obsolete without the error flag. A reference
		/// produces a compile warning, not a failure, so callers are flagged but still build.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0210 = 918684046U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0250 = 2065867905U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0260 = 2196184678U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0270 = 3156938293U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0320 = 2323551150U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0330 = 3037362274U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0390 = 2890430126U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0400 = 4269178300U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0510 = 2663117435U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0520 = 1318525981U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0530 = 4064894712U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0540 = 740150476U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0550 = 2745464482U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0560 = 589548131U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0590 = 521568080U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0600 = 2986229991U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0610 = 279210206U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0620 = 2476668922U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0630 = 3164751887U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0640 = 1645140655U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0650 = 3418899859U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM8500_0660 = 56143816U;
		/// <summary>
		/// The suffix alone does not identify a trigger. SND_MSG_C41_EM3550_0360 (1112951205) and
		/// SND_MSG_C43_EM8500_0360 (4166095887) share 0360 but hold different values.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_0360 = 1112951205U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_0380 = 2502062541U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_0400 = 3991238829U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_0420 = 3864172788U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_0450 = 1068915575U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_0470 = 3290559945U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_0900 = 1634270109U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_0920 = 4178596845U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_0970 = 1322072223U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1030 = 2418925206U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1040 = 3631875882U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1050 = 3331950509U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1150 = 1405215368U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1180 = 3788442799U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1400 = 3094213655U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1500 = 3957317242U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1760 = 4167284586U;
		/// <summary>
		/// This EM3550 run mixes C43, F50, C42 and C00 prefixes with C41 in no grouped order, so
		/// scanning by prefix means reading the whole block.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C43_EM3550_0200 = 4132064845U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F50_EM3550_0575 = 2078834174U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F50_EM3550_0610 = 2766190158U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C42_EM3550_0200 = 1119121445U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C42_EM3550_0300 = 3765480614U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C42_EM3550_0600 = 2122622178U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_F50_EM3550_0800 = 1736712495U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C00_EM3550_1300 = 4012459556U;
		/// <summary>
		/// These three C41 entries, 1000 to 1020, are declared after 1760 and the other prefixes,
		/// so declaration order does not follow the suffix numbers.
		/// </summary>
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1000 = 2496227860U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1010 = 2417367585U;
		[System.Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C41_EM3550_1020 = 156290744U;
	}
}
