/*
 * Provides a second list of named unsigned 32-bit trigger ID constants, again on a TRIGGER_BASE
 * subclass with no methods or state, which callers read purely by name. The values are const, so
 * they are built into every caller, and a changed number only reaches a caller once it is
 * recompiled. Usable entries come first, followed by a block carrying the same deletion marker as
 * the effect list.
 */
namespace app.wwise;

/// <summary>
/// No instance members exist here, so reading a value never requires constructing the class.
/// Internal access limits the names to this assembly and its friend assemblies.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_EM3000_V: TRIGGER_BASE
{
	/// <summary>
	/// The letter suffixes are only names. ATTACK_A is 1518120935 and ATTACK_B is 695831014, so no
	/// ordering or offset between lettered variants can be relied on.
	/// </summary>
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_A =                    1518120935U;
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_B =                    695831014U;
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_C =                    995572257U;
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_D =                    3030392330U;
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_EFFORT =                    3910227053U;
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_FINISH =                    1462136560U;
	/// <summary>
	/// At 4278988812 this is close to the UInt32 maximum of 4294967295. An unchecked conversion to
	/// int gives -15978484, so storing these IDs in a signed type changes comparisons and sorting.
	/// </summary>
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_MISS =                    4278988812U;
	public const System.UInt32 SND_MOT_EM3000_V_FILL_A =                    2367456102U;
	public const System.UInt32 SND_MOT_EM3000_V_FILL_B =                    2120800438U;
	public const System.UInt32 SND_MOT_EM3000_V_BREAK_BREATH =                    3571016035U;
	public const System.UInt32 SND_MOT_EM3000_V_DIE_SMALL =                    281659571U;
	public const System.UInt32 SND_MOT_EM3000_V_DMG_M =                    1070545891U;
	public const System.UInt32 SND_MOT_EM3000_V_DMG_S =                    2088825014U;
	/// <summary>
	/// The SND_DF_EM_V_ names lack the EM3000 segment used by most entries here, so filtering this
	/// list by that segment would drop both of them.
	/// </summary>
	public const System.UInt32 SND_DF_EM_V_BREATH =                    2423816517U;
	public const System.UInt32 SND_DF_EM_V_BREATH_END =                    3002442611U;
	public const System.UInt32 SND_MOT_EM3000_V_GRAPPLE_SWAGGER =                    957518991U;
	public const System.UInt32 SND_MOT_EM3000_V_MOVE_EFFORT =                    1341413290U;
	public const System.UInt32 SND_MOT_EM3000_V_SWAGGER =                    2714226960U;
	public const System.UInt32 SND_MOT_EM3000_V_SWAGGER_B =                    3549799083U;
	public const System.UInt32 SND_MOT_EM3000_V_DIE =                    891894808U;
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_E =                    158416468U;
	public const System.UInt32 SND_MOT_EM3000_V_SIGN_A =                    1448842610U;
	public const System.UInt32 SND_MOT_EM3000_V_SIGN_B =                    1540677596U;
	public const System.UInt32 SND_MOT_EM3000_V_SIGN_SHORT =                    3329280984U;
	public const System.UInt32 SND_MOT_EM3000_V_SUDDEN =                    163083700U;
	public const System.UInt32 SND_MOT_EM3000_V_TURN_A =                    3856133803U;
	public const System.UInt32 SND_MOT_EM3000_V_TURN_B =                    3828828802U;
	public const System.UInt32 SND_MOT_EM3000_V_DMG_L_AFTER =                    1418864167U;
	public const System.UInt32 SND_MOT_EM3000_V_DMG_M_AFTER =                    3644026530U;
	public const System.UInt32 SND_MOT_EM3000_V_MOVE_EFFORT_L =                    1449211435U;
	public const System.UInt32 SND_MOT_EM3000_V_DMG_L =                    907765188U;
	public const System.UInt32 SND_MOT_EM3000_V_DMG_DOWN =                    2983648381U;
	public const System.UInt32 SND_MOT_EM3000_V_STAND_UP =                    105654373U;
	public const System.UInt32 SND_MOT_EM3000_V_DULL =                    1521150237U;
	public const System.UInt32 SND_MOT_EM3000_V_STEP =                    2589637897U;
	public const System.UInt32 SND_MOT_EM3000_V_FIGHT =                    653967287U;
	public const System.UInt32 SND_MOT_EM3000_V_LEGCUT =                    3977048048U;
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_F =                    3609430474U;
	public const System.UInt32 SND_MOT_EM3000_V_FUNNY_A =                    1951126114U;
	public const System.UInt32 SND_MOT_EM3000_V_FUNNY_B =                    1310115503U;
	public const System.UInt32 SND_MOT_EM3000_V_INSANE =                    3268819686U;
	public const System.UInt32 SND_MOT_EM3000_V_SIGN_C =                    1050754302U;
	public const System.UInt32 SND_MOT_EM3000_V_SNORT =                    687252884U;
	public const System.UInt32 SND_MOT_EM3000_V_LAUGH =                    515453888U;
	/// <summary>
	/// Numbered names do not mean consecutive numbers. _01 is 1114798336 and _02 is 3528602827, so
	/// code cannot reach the next variant by adding 1 and must name each constant.
	/// </summary>
	public const System.UInt32 SND_MOT_EM3000_V_DAVE_ABUSE_01 =                    1114798336U;
	public const System.UInt32 SND_MOT_EM3000_V_DAVE_ABUSE_02 =                    3528602827U;
	public const System.UInt32 SND_MOT_EM3000_V_DAVE_ABUSE_03 =                    2494031333U;
	/// <summary>
	/// The six PROVOKE entries are not a contiguous range either, so choosing among them means
	/// holding all six names in a collection.
	/// </summary>
	public const System.UInt32 SND_MOT_EM3000_V_GARAGE_PROVOKE1 =                    1360031540U;
	public const System.UInt32 SND_MOT_EM3000_V_GARAGE_PROVOKE2 =                    2088187243U;
	public const System.UInt32 SND_MOT_EM3000_V_GARAGE_PROVOKE3 =                    876318097U;
	public const System.UInt32 SND_MOT_EM3000_V_GARAGE_PROVOKE4 =                    3976025835U;
	public const System.UInt32 SND_MOT_EM3000_V_GARAGE_PROVOKE5 =                    269980614U;
	public const System.UInt32 SND_MOT_EM3000_V_GARAGE_PROVOKE6 =                    2145026078U;
	public const System.UInt32 SND_MOT_EM3000_V_ROAR =                    1830065224U;
	public const System.UInt32 SND_MOT_EM3000_V_BREATH_DEEP =                    3390000555U;
	public const System.UInt32 SND_MOT_EM3000_V_BREATH_BATTLE_STAND =                    484382635U;
	public const System.UInt32 SND_MOT_EM3000_V_CAR_ROOF_BREAK =                    2302059889U;
	public const System.UInt32 SND_MOT_EM3000_V_BURNING_GRAB =                    3963554918U;
	/// <summary>
	/// This is the last entry free of the deletion marker. Anything added below this line would sit
	/// inside the marked block, though it compiles the same.
	/// </summary>
	public const System.UInt32 SND_MOT_EM3000_V_DAMAGE_EXPLOSION =                    914949212U;
	/// <summary>
	/// The message says this trigger ID is scheduled for deletion. Because the attribute has no
	/// error flag, using the constant only warns, so callers keep building while each use is found
	/// and replaced.
	/// </summary>
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_TELEGRAPH_A =                    1288827483U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_ATTACK_TELEGRAPH_B =                    863726409U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_ATK_WP =                    210647790U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_IRRITATED =                    2724430350U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_NERVOUS =                    2488128361U;
	/// <summary>
	/// All eleven SPEAK_IRRITATED entries, _01 through _11, are marked, so code that cycles through
	/// this set has no unmarked variant left to fall back on.
	/// </summary>
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_01 =                    4236793210U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_02 =                    2329809709U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_03 =                    708282037U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_04 =                    3408450741U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_05 =                    3608997205U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_06 =                    2971461747U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_07 =                    693860376U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_08 =                    1688960000U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_09 =                    2472364467U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_10 =                    159346172U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_SPEAK_IRRITATED_11 =                    4067179253U;
	/// <summary>
	/// This is the final marked entry. Once it is deleted, any reference left behind fails to build
	/// instead of warning.
	/// </summary>
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_V_ANGER =                    4116308263U;
}
