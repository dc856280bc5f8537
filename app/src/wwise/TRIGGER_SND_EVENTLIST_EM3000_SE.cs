/*
 * Holds a list of named unsigned 32-bit trigger IDs as compile-time constants on a class that
 * extends TRIGGER_BASE, with no methods, fields or state of its own, so callers only read values
 * by name. Because the values are const, each one is copied into the code that uses it when that
 * code is built, so a changed number here only takes effect after those callers are rebuilt.
 * Entries still in use come first, and those marked for deletion follow.
 */
namespace app.wwise;

/// <summary>
/// Everything declared here is const and therefore static, so no instance of the class is needed to
/// read a value. Internal access keeps the names usable only inside this assembly and any assembly
/// it grants internal access to.
/// </summary>
internal class TRIGGER_SND_EVENTLIST_EM3000_SE: TRIGGER_BASE
{
	/// <summary>
	/// The order is not numeric, and the language does not require distinct values, so nothing here
	/// stops two names from sharing one number. Code that maps a number back to a name has to
	/// compare it against each entry in turn.
	/// </summary>
	public const System.UInt32 SND_DF_EM3000_SE_EXPLOSION =                    126921152U;
	public const System.UInt32 SND_DF_EM3000_SE_RISOTTO =                    1222386836U;
	public const System.UInt32 SND_MOT_EM3000_SE_IMPACT =                    1703139195U;
	public const System.UInt32 SND_MOT_EM3000_SE_IMPACT_FOOT =                    1224098869U;
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_SCRATCH_DOWN =                    1536561412U;
	public const System.UInt32 SND_MOT_EM3000_SE_KICK_DOOR =                    206551128U;
	/// <summary>
	/// The U suffix and UInt32 type let values above 2147483647 compile. This one is 3542504560, so
	/// converting it to int needs an unchecked cast and then yields -752462736, which no longer
	/// matches the unsigned value in a comparison.
	/// </summary>
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE =                    3542504560U;
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG =                    576503695U;
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE =                    682448458U;
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM =                    4022135067U;
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER =                    463657955U;
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM =                    1518830334U;
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER =                    1891297830U;
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD =                    1293716172U;
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL =                    202876877U;
	/// <summary>
	/// Unlike its neighbours, this name has no _SE_ segment, so a text search for the
	/// SND_MOT_EM_SE_ pattern would skip it even though it lives in the same list.
	/// </summary>
	public const System.UInt32 SND_MOT_EM_WHOOSH_FLYING =                    758067865U;
	public const System.UInt32 SND_MOT_EM_SE_WHOOSH_SCRUB_CLOTH =                    574092518U;
	public const System.UInt32 SND_MOT_EM_SE_WHOOSH_SWING_ARM_L =                    4292374704U;
	public const System.UInt32 SND_MOT_EM_SE_WHOOSH_SWING_ARM_R =                    3265406483U;
	public const System.UInt32 SND_MOT_EM_SE_WHOOSH_SWING_LEG_L =                    4129141249U;
	public const System.UInt32 SND_MOT_EM_SE_WHOOSH_SWING_LEG_R =                    460388803U;
	public const System.UInt32 SND_MOT_EM_SE_MVMT_CLOTH_DODGE =                    242364298U;
	public const System.UInt32 SND_MOT_EM_SE_MVMT_HAND_CATCH =                    1250037231U;
	public const System.UInt32 SND_MOT_EM_SE_MVMT_BODY_GRAB_L =                    3557825581U;
	public const System.UInt32 SND_MOT_EM_SE_MVMT_BODY_GRAB_R =                    195485060U;
	public const System.UInt32 SND_MOT_EM_SE_MVMT_BODY_SQUEEZE =                    1991124902U;
	/// <summary>
	/// The _SLOW names carry their own numbers rather than being derived from the matching entries
	/// above, so editing one of a pair leaves the other unchanged.
	/// </summary>
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER_SLOW =                    4131117619U;
	public const System.UInt32 SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER_SLOW =                    932047895U;
	public const System.UInt32 SND_MOT_EM_SE_MVMT_CLOTH_STANDUP =                    1917241745U;
	public const System.UInt32 SND_MOT_EM_SE_WHOOSH_SWING_SMALL_L =                    592029802U;
	public const System.UInt32 SND_MOT_EM_SE_WHOOSH_SWING_SMALL_R =                    2432336203U;
	public const System.UInt32 SND_DF_EM3000_SE_PARTS_DESTROY =                    1777418104U;
	public const System.UInt32 SND_MOT_EM3000_SE_BREAKING_WALL =                    2455835408U;
	public const System.UInt32 SND_MOT_EM3000_SE_CAR_TOUCH =                    1899812326U;
	public const System.UInt32 SND_MOT_EM3000_SE_CAR_PUSH =                    2629097263U;
	public const System.UInt32 SND_MOT_EM3000_SE_HIT_TABLE =                    3686396851U;
	public const System.UInt32 SND_MOT_EM3000_SE_WHOOSH_SWING_BODY =                    4039528447U;
	public const System.UInt32 SND_MOT_EM3000_SE_GRAPPLE_NECK_SLASH =                    240357543U;
	public const System.UInt32 SND_MOT_EM3000_SE_GRAPPLE_NECK_SLASH_PRE =                    847162320U;
	public const System.UInt32 SND_MOT_EM3000_SE_GRAPPLE_STAMP =                    306025780U;
	public const System.UInt32 SND_MOT_EM3000_SE_GRAPPLE_SHOVEL_LIFT_CLOTH1 =                    3314791386U;
	public const System.UInt32 SND_MOT_EM3000_SE_GRAPPLE_SHOVEL_LIFT_CLOTH2 =                    2851694630U;
	public const System.UInt32 SND_MOT_EM3000_SE_GRAPPLE_SHOVEL_LIFT_THROW =                    1468786380U;
	public const System.UInt32 SND_MOT_EM3000_SE_CATCH_GRAPPLE =                    2342959444U;
	public const System.UInt32 SND_MOT_EM3000_SE_WHOOSH_GRAPPLE =                    395221932U;
	public const System.UInt32 SND_MOT_EM3000_SE_GRAPPLE_HIT_ADD =                    266365951U;
	/// <summary>
	/// This is the last entry not marked for deletion. A constant's position has no effect on
	/// behavior; it only keeps usable IDs ahead of the marked block below.
	/// </summary>
	public const System.UInt32 SND_MOT_EM3000_SE_SHOVEL_BLOOD =                    2486238279U;
	/// <summary>
	/// The attribute message states that this trigger ID is scheduled for deletion. With no second
	/// argument the marking is a warning, not an error, so existing callers still build while the
	/// warning points to each place that must stop using the constant before it is removed.
	/// </summary>
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BOOK_CLOSE =                    652589820U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BOOK_PAGE =                    511429047U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BOOK_PLACE =                    2497008186U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_WHISKY_DRINK_IN =                    945731715U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_WHISKY_DRINK_OUT =                    902652646U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_WHISKY_BOTTLE_BREAK =                    104249044U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_CHAIR_SIT_ON =                    3121632504U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_CHAIR_STANDING =                    1606301046U;
	/// <summary>
	/// This SND_DF_ entry is marked while other SND_DF_ entries above are not, so the marking
	/// applies constant by constant and cannot be inferred from a name prefix.
	/// </summary>
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_DF_EM3000_SE_NECK_BROKEN =                    4039142702U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_WHOOSH_ATTACK_L_L =                    1492082098U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_WHOOSH_ATTACK_L_R =                    243901876U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_WHOOSH_ATTACK_S_L =                    385606608U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_WHOOSH_ATTACK_S_R =                    3179142694U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_MOVE_BOUNCE =                    2972881144U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_MOVE_DAMAGE_BOUNCE =                    1475697522U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_MOVE_DAMAGE_S =                    1519509903U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_MOVE_PREATTACK =                    3493015882U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_MOVE_PUSH =                    3194046482U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_MOVE_SLOW =                    185106872U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_MOVE_THROWING =                    1876401209U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_MOVE_TWIST =                    1330382549U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_SOFA1_GETOVER =                    2321114845U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_SOFA2_GETOVER =                    3324444555U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_SOFA_GETOVER_DOWN =                    797199820U;
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BOOKSHELF_DOWN =                    2268575966U;
	/// <summary>
	/// Removing this or any other marked constant turns every remaining reference into a build
	/// error, so the warnings at each use should be cleared first.
	/// </summary>
	[ System.Obsolete( "この Trigger ID は削除予定です" ) ]
	public const System.UInt32 SND_MOT_EM3000_SE_BODY_SCRATCH_UP =                    1844168743U;
}
