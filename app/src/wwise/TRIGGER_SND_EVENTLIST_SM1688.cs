

/*
 * Holds sound trigger IDs for grabbing and tearing off a doll arm, including sticky-substance
 * variants, plus obsolete pull and test entries.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1688 : TRIGGER_BASE
{
	public const uint	SND_MOT_SM1688_SE_EVELIN_DOLL_ARM_GRAB		= 3292702070u;
	public const uint	SND_MOT_SM1688_SE_EVELIN_DOLL_ARM_TEAR_OFF	= 3583761700u;
	public const uint	SND_MOT_SM1688_SE_EVELIN_DOLL_ARM_TEAR_OFF_STICKY_SUBSTANCE		= 1438172006u;
	public const uint	SND_MOT_SM1688_SE_EVELIN_DOLL_ARM_TEAR_OFF_STICKY_SUBSTANCE_REST = 2748889669u;

	/// <summary>
	/// The obsolete pull trigger has a value distinct from every active arm trigger in this class.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM1688_SE_EVELIN_DOLL_ARM_PULL		= 4097247993u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	TEST_TRIG = 2701046043u;
};

} // namespace app.wwise
