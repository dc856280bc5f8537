/*
 * Defines uint trigger IDs for chapter dialogue lines as public constants on a TRIGGER_BASE
 * subclass inside app.wwise, so callers refer to a line by name instead of by raw number. The
 * class declares no methods, no mutable fields and no constructor of its own, so there is no call
 * order to respect. Each member is a compile-time constant, and C# copies const values into every
 * assembly that reads them, so a changed number only reaches callers once they are rebuilt. After
 * the first ungrouped lines come an active EM3550 run and an obsolete EM3580 run with matching
 * numeric suffixes.
 */
namespace app
{
	namespace wwise
	{
		// LVD_C4 イベントトリガー
		internal class TRIGGER_SND_EVENTLIST_CH4_LVD_LIB_V_DIALOGUE : TRIGGER_BASE
		{
			/// <summary>
			/// Values use the full uint range, so several exceed int.MaxValue (2147483647). This
			/// one, 2372198155, would become -1922769141 if cast unchecked to int, so keep the uint
			/// type wherever an ID is stored or passed on.
			/// </summary>
			public const uint SND_MSG_C41_EM9950A_0250                  = 2372198155;
			public const uint SND_MSG_C41_EM9950B_0260                  = 1043509766;
			public const uint SND_MSG_C41_EM3550_1195                   = 123243697;
			public const uint SND_MSG_C41_EM3550_1200                   = 3694620973;
			public const uint SND_MSG_C41_EM3550_1205                   = 683680365;
			public const uint SND_MSG_C42_EM3550_0200                   = 1119121445;
			public const uint SND_MSG_C42_EM3550_0300                   = 3765480614;
			/// <summary>
			/// Declaration order has no effect on any value. This C41 entry sits after C42 ones,
			/// and the following lines mix C42 and C43, yet each constant is reached only by its
			/// name.
			/// </summary>
			public const uint SND_MSG_C41_EM3550_1030                   = 2418925206;
			public const uint SND_MSG_C42_EM3050_0010                   = 698006107;
			public const uint SND_MSG_C43_EM3550_0125                   = 2743527451;
			public const uint SND_MSG_C42_EM3550_0600                   = 2122622178;

			//Senator台詞
			public const uint SND_MSG_C43_EM3550_0014					= 4268469912;
			/// <summary>
			/// Together with the line above, the active EM3550 run covers suffixes 0014 through
			/// 0112, 41 constants in all. Suffixes such as 0016, 0018, 0026 and 0032 to 0040 have
			/// no constant, so a caller stepping through numbers cannot assume every even suffix
			/// exists.
			/// </summary>
			public const uint SND_MSG_C43_EM3550_0020					= 4232124852;
			public const uint SND_MSG_C43_EM3550_0022					= 3257492782;
			public const uint SND_MSG_C43_EM3550_0024					= 2837249981;
			public const uint SND_MSG_C43_EM3550_0028					= 139789327;
			public const uint SND_MSG_C43_EM3550_0030					= 4100449907;
			public const uint SND_MSG_C43_EM3550_0042					= 2784638368;
			public const uint SND_MSG_C43_EM3550_0046					= 2227001618;
			public const uint SND_MSG_C43_EM3550_0048					= 4101877052;
			public const uint SND_MSG_C43_EM3550_0050					= 948300974;
			public const uint SND_MSG_C43_EM3550_0052					= 805318402;
			public const uint SND_MSG_C43_EM3550_0054					= 4155715917;
			public const uint SND_MSG_C43_EM3550_0056					= 2254295763;
			public const uint SND_MSG_C43_EM3550_0058					= 2867698509;
			public const uint SND_MSG_C43_EM3550_0060					= 2025489431;
			public const uint SND_MSG_C43_EM3550_0062					= 3854804100;
			public const uint SND_MSG_C43_EM3550_0064					= 3562818744;
			public const uint SND_MSG_C43_EM3550_0066					= 1525862161;
			public const uint SND_MSG_C43_EM3550_0068					= 2058865304;
			public const uint SND_MSG_C43_EM3550_0070					= 331067835;
			public const uint SND_MSG_C43_EM3550_0072					= 431392100;
			public const uint SND_MSG_C43_EM3550_0074					= 1322192859;
			public const uint SND_MSG_C43_EM3550_0076					= 1430144472;
			public const uint SND_MSG_C43_EM3550_0078					= 3922480783;
			public const uint SND_MSG_C43_EM3550_0080					= 820460263;
			public const uint SND_MSG_C43_EM3550_0082					= 2913970916;
			public const uint SND_MSG_C43_EM3550_0084					= 982355690;
			public const uint SND_MSG_C43_EM3550_0086					= 3369017591;
			public const uint SND_MSG_C43_EM3550_0088					= 2620493714;
			public const uint SND_MSG_C43_EM3550_0090					= 717799806;
			public const uint SND_MSG_C43_EM3550_0092					= 1023387948;
			public const uint SND_MSG_C43_EM3550_0094					= 3821979984;
			public const uint SND_MSG_C43_EM3550_0096					= 3253794621;
			public const uint SND_MSG_C43_EM3550_0098					= 3390648691;
			public const uint SND_MSG_C43_EM3550_0100					= 773857029;
			public const uint SND_MSG_C43_EM3550_0102					= 2391395753;
			public const uint SND_MSG_C43_EM3550_0104					= 66000797;
			public const uint SND_MSG_C43_EM3550_0106					= 558329055;
			public const uint SND_MSG_C43_EM3550_0108					= 2118171823;
			public const uint SND_MSG_C43_EM3550_0110					= 2276009877;
			public const uint SND_MSG_C43_EM3550_0112					= 221390265;

			/// <summary>
			/// System.Obsolete with only a message makes each use a compiler warning rather than an
			/// error, so existing callers still build; the message marks the ID as scheduled for
			/// deletion. Every EM3580 constant from here to the end of the class carries this
			/// attribute. Each has an active EM3550 counterpart above with the same suffix but a
			/// different value, so moving a caller over changes the ID it sends.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0014					= 3425383813;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0020					= 1234812535;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0022					= 1842243637;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0024					= 3252572108;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0028					= 1934078232;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0030					= 3308307525;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0042					= 2646323554;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0046					= 4095938394;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0048					= 21926373;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0050					= 2037291415;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0052					= 547335718;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0054					= 2618221062;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0056					= 2435926072;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0058					= 466852724;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0060					= 2264325489;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0062					= 2116961311;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0064					= 3632809038;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0066					= 1301259326;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0068					= 1760979632;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0070					= 3456739355;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0072					= 3096198816;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0074					= 898425501;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0076					= 2318726379;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0078					= 653084700;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0080					= 2991307676;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0082					= 2803116838;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0084					= 125032863;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0086					= 3155749802;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0088					= 167322723;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0090					= 3991167796;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0092					= 1514219187;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0094					= 2345470478;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0096					= 2756221979;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0098					= 2536873749;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0100					= 1673607529;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0102					= 3142521108;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0104					= 2140131840;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0106					= 355231443;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0108					= 2679066361;
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0110					= 1334535345;
			/// <summary>
			/// Once these obsolete constants are deleted, any remaining use turns from a warning
			/// into a build error, so search for all EM3580 names before removing the block.
			/// </summary>
			[System.Obsolete("この Trigger ID は削除予定です")]
			public const uint SND_MSG_C43_EM3580_0112					= 1697184992;
		}
	}
}
