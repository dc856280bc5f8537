

/*
 * Holds sound trigger IDs for a corpse bag and a chain. Four lettered rustle variants, A to D,
 * each have their own value, alongside tear-off, swing, bump and touch triggers.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1684 : TRIGGER_BASE
{
	public const uint	SND_MOT_SM_SE_CORPESBAG_RUSTLE_A = 2817747641u;
	public const uint	SND_MOT_SM_SE_CORPESBAG_RUSTLE_B = 3678041548u;
	public const uint	SND_MOT_SM_SE_CORPESBAG_RUSTLE_C = 2792546396u;
	public const uint	SND_MOT_SM_SE_CORPESBAG_RUSTLE_D = 3511788077u;
	/// <summary>
	/// Of the triggers shown, this is the only one with the SND_AUTO_SM_SE prefix. The other
	/// SND_AUTO entry, in SM1694, carries the SM1694 number instead.
	/// </summary>
	public const uint	SND_AUTO_SM_SE_CHAIN_SWING_S = 3798119176u;
	public const uint	SND_MOT_SM_SE_CORPESBAG_TEAROFF = 4127735147u;
	public const uint	SND_DF_SM_SE_CHAIN_BUMPED = 3886719419u;
	public const uint	SND_DF_SM_SE_CHAIN_TOUCHED = 927693013u;

	/// <summary>
	/// TEST_TRIG is obsolete here, but SM1710 declares the same value without the attribute.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	TEST_TRIG = 2701046043u;
};

} // namespace app.wwise
