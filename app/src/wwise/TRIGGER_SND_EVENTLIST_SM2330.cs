/*
 * Holds the numeric trigger IDs of one sound event list as uint constants, with no methods or
 * state, so nothing here runs and the numbers matter only to code that reads them. Most IDs come
 * in three parallel families of COLLIDE and SLIDE IDs indexed 0 to 27; only the
 * SND_PHY_SM_SE_PARTS family is left without the Obsolete mark. A shorter P0 to P7 family and two
 * BREAK IDs fill out the rest. Every Obsolete mark carries the same Japanese message, which says
 * the trigger ID is scheduled for deletion. Names that share an index but differ in prefix carry
 * different numbers: the three COLLIDE_S_0 IDs are 1446001352, 745978423 and 1333148252.
 */
using System;

namespace app.wwise;

/// <summary>
/// Derives from TRIGGER_BASE but adds only constants. Const members are static, so they are read as
/// TRIGGER_SND_EVENTLIST_SM2330.NAME with no instance. Because the class is internal, only code in
/// the same assembly, or in one it grants access to, can name them. Each const value is copied into
/// every expression that uses it at build time, so a changed number reaches only code that is
/// rebuilt.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_SM2330 : TRIGGER_BASE
{
	/// <summary>
	/// Starts the SND_SM_SE_PHY_PARTS family: 56 constants in all, with a COLLIDE and a SLIDE ID
	/// for each index, listed in pairs in the order 25, 26, 27 and then 0 to 24. Every one is
	/// marked Obsolete. The attribute gets no second argument, so a reference builds with a warning
	/// rather than an error.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_25 = 3811698116u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_25 = 3660175546u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_26 = 4199459872u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_26 = 3225895453u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_27 = 1452661962u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_27 = 1273134507u;

	/// <summary>
	/// Index 0 comes right after 27, so a constant's place in the list does not match its index;
	/// look an ID up by name. This COLLIDE value, 1446001352, is not the value of
	/// SM_SE_PHY_PARTS_COLLIDE_S_0 (745978423) or of SND_PHY_SM_SE_PARTS_COLLIDE_S_0 (1333148252).
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_0 = 1446001352u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_0 = 2442636270u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_1 = 723704630u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_1 = 183713531u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_2 = 629953372u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_2 = 2359132406u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_3 = 2832074002u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_3 = 4184442973u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_4 = 2788991616u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_4 = 2602947292u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_5 = 143758019u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_5 = 2512904070u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_6 = 4196082212u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_6 = 3882413491u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_7 = 3604227843u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_7 = 4002768197u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_8 = 3992533160u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_8 = 1588565913u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_9 = 416900261u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_9 = 2248789520u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_10 = 2611298517u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_10 = 2394907089u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_11 = 1457451719u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_11 = 1755027846u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_12 = 2994876256u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_12 = 1074648152u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_13 = 1545967095u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_13 = 3519005778u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_14 = 717324741u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_14 = 3141111382u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_15 = 3852055335u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_15 = 1735215028u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_16 = 1849125858u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_16 = 167465533u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_17 = 4278044749u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_17 = 3172792691u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_18 = 2635453349u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_18 = 604200427u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_19 = 990358755u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_19 = 3712809424u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_20 = 1284232192u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_20 = 843546409u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_21 = 1318075251u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_21 = 2304119722u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_22 = 369467087u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_22 = 1531857014u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_23 = 2002840236u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_23 = 3014750386u;

	/// <summary>
	/// Ends the first family at index 24, because 25 to 27 were placed at its top. The list then
	/// moves on to an unindexed BREAK ID and the next family.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_COLLIDE_S_24 = 1113369152u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_SM_SE_PHY_PARTS_SLIDE_S_24 = 2583165241u;

	/// <summary>
	/// Has no index and sits between the two obsolete PHY families. The unmarked SND_DF_SM_SE_BREAK
	/// further down carries a different number, 2588460047 against 3681193095 here. Swapping one
	/// name for the other therefore changes the ID, not just the name.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_SE_PHY_BREAK = 3681193095u;

	/// <summary>
	/// Starts the second obsolete family, SM_SE_PHY_PARTS: 56 constants again, with the same 25,
	/// 26, 27, 0 to 24 order and COLLIDE/SLIDE pairing as the first. The names lack the SND_ prefix
	/// and the numbers are the family's own. For example, index 25 COLLIDE is 1835491322 here,
	/// against 3811698116 in the first family and 3361072909 in the live one.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_25 = 1835491322u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_25 = 1640843767u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_26 = 3960125216u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_26 = 3235358163u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_27 = 1555422759u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_27 = 1922744840u;

	/// <summary>
	/// Index 0 again follows 27. For the SLIDE half of this pair, the value here is 2027139845,
	/// while the first family has 2442636270 and the live family has 3184921859.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_0 = 745978423u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_0 = 2027139845u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_1 = 3722070283u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_1 = 1150905166u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_2 = 2708558707u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_2 = 558214807u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_3 = 3887916488u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_3 = 2963527633u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_4 = 4164614811u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_4 = 3778676982u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_5 = 821921732u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_5 = 1789223651u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_6 = 2504270680u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_6 = 2713904768u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_7 = 2681507612u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_7 = 4033947909u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_8 = 2151337681u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_8 = 739488191u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_9 = 89924608u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_9 = 2404718439u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_10 = 3988627276u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_10 = 2024738385u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_11 = 790788460u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_11 = 2121292960u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_12 = 1132693291u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_12 = 1046683317u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_13 = 196949405u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_13 = 3809610706u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_14 = 1191746065u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_14 = 278845193u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_15 = 160242186u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_15 = 1160004863u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_16 = 3821904076u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_16 = 2828424081u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_17 = 141373116u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_17 = 1483601625u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_18 = 3545359068u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_18 = 1847558791u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_19 = 2458089411u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_19 = 1655611022u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_20 = 735949747u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_20 = 2862519255u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_21 = 2898332864u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_21 = 888240578u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_22 = 3182661415u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_22 = 4114203991u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_23 = 3477208663u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_23 = 3063547145u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_COLLIDE_S_24 = 544757912u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PHY_PARTS_SLIDE_S_24 = 1290464621u;

	/// <summary>
	/// Outside the SND_PHY_SM_SE_PARTS family, this is the only constant in the class without the
	/// Obsolete mark, so a reference to it builds without the deletion warning. It sits among
	/// marked entries, which shows that the mark applies per constant. A neighbour's status says
	/// nothing about this one.
	/// </summary>
	public const uint SND_DF_SM_SE_BREAK = 2588460047u;

	/// <summary>
	/// Starts a shorter obsolete family indexed P0 to P7, again in COLLIDE/SLIDE pairs. Its names
	/// have no PHY part, and no unmarked family of this shape exists in the class.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_COLLIDE_S_P0 = 4009105961u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_SLIDE_S_P0 = 137333693u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_COLLIDE_S_P1 = 1690640397u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_SLIDE_S_P1 = 4087413612u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_COLLIDE_S_P2 = 2381145621u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_SLIDE_S_P2 = 1791005555u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_COLLIDE_S_P3 = 1049419912u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_SLIDE_S_P3 = 4144490470u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_COLLIDE_S_P4 = 1317250247u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_SLIDE_S_P4 = 3994761858u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_COLLIDE_S_P5 = 607734517u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_SLIDE_S_P5 = 3551206780u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_COLLIDE_S_P6 = 974032374u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_SLIDE_S_P6 = 1388128716u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_COLLIDE_S_P7 = 1036413348u;

	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_SLIDE_S_P7 = 2802905033u;

	/// <summary>
	/// Stands alone: there is a COLLIDE_S_P00 but no SLIDE_S_P00, whereas P0 to P7 each have both.
	/// P00 and P0 are separate names with separate numbers, 567281135 and 4009105961.
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SM_SE_PARTS_COLLIDE_S_P00 = 567281135u;

	/// <summary>
	/// Starts the SND_PHY_SM_SE_PARTS family, the one set of COLLIDE and SLIDE IDs for indices 0 to
	/// 27 without the Obsolete mark. It uses the same 25, 26, 27, 0 to 24 order and pairing as the
	/// others. Moving a reference from an obsolete family to this one changes the number as well as
	/// the name. For example, index 25 SLIDE goes from 3660175546 or 1640843767 to 2556219424.
	/// </summary>
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_25 = 3361072909u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_25 = 2556219424u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_26 = 1188525116u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_26 = 3646258244u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_27 = 4018629324u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_27 = 1907245420u;

	/// <summary>
	/// Index 0 follows 27 here too. Each index from 0 to 27 appears exactly once as COLLIDE and
	/// once as SLIDE in this family, for 56 constants in all.
	/// </summary>
	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_0 = 1333148252u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_0 = 3184921859u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_1 = 3318841435u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_1 = 4173706789u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_2 = 4214670020u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_2 = 1933841560u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_3 = 3539773421u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_3 = 1184059508u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_4 = 2530982297u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_4 = 3628883682u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_5 = 1106540358u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_5 = 4143627498u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_6 = 1157849491u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_6 = 1286885982u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_7 = 1054209054u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_7 = 1060277311u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_8 = 2211981908u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_8 = 1965333098u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_9 = 3344366294u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_9 = 3437840084u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_10 = 420289935u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_10 = 3890857123u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_11 = 2854552881u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_11 = 3986274116u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_12 = 1181611402u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_12 = 2128359464u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_13 = 813739167u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_13 = 1148665065u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_14 = 4226621638u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_14 = 3998690869u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_15 = 2640834471u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_15 = 2252440803u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_16 = 3514307051u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_16 = 1633540436u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_17 = 1788677880u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_17 = 1478643684u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_18 = 1957363539u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_18 = 3304405745u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_19 = 1445931821u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_19 = 2986940786u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_20 = 2993356501u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_20 = 1803845338u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_21 = 4096832552u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_21 = 1261571799u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_22 = 1313797978u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_22 = 3569847396u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_23 = 2126701491u;

	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_23 = 2167188233u;

	public const uint SND_PHY_SM_SE_PARTS_COLLIDE_S_24 = 2459814733u;

	/// <summary>
	/// Closes the live family with index 24 SLIDE, 2543742448. Indices 25 to 27 sit at the family's
	/// top rather than after this line.
	/// </summary>
	public const uint SND_PHY_SM_SE_PARTS_SLIDE_S_24 = 2543742448u;
}
