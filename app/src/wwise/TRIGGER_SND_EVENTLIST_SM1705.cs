

/*
 * Declares bathtub drain sound trigger IDs as uint constants: lever, drain, drip and two
 * state-setting triggers. An obsolete group follows that includes numbered water-setting entries
 * and drip loops.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1705 : TRIGGER_BASE
{
	public const uint	SND_FSM_SM1705_SE_BATHTUB_DRAIN_LEVER_UP	= 3479592546u;
	public const uint	SND_FSM_SM1705_SE_BATHTUB_DRAIN				= 3073461115u;
	public const uint	SND_VFX_SM1705_SE_DRIP_IN_BATHTUB			= 4251848657u;
	/// <summary>
	/// The after-drain and before-drain state triggers carry separate values, so each state has its
	/// own constant.
	/// </summary>
	public const uint	SND_FSM_SET_STATE_BATHTUB_WATER_AFTER_DRAIN	= 1633111518u;
	public const uint	SND_FSM_SET_STATE_BATHTUB_WATER_BEFORE_DRAIN= 3445227790u;


	/// <summary>
	/// The numbered WATER_0 and WATER_1 entries are obsolete, and the SET_STATE pair above is the
	/// active state-setting set.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_FSM_SET_BATHTUB_WATER_0					= 471932617u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_FSM_SET_BATHTUB_WATER_1					= 3096264432u;
	
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_FSM_SM1705_SE_DRIP_IN_BATHTUB_AFTER_DRAINING_LP = 1942391875u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_FSM_SM1705_SE_DRIP_IN_BATHTUB_LP		= 897568693u;

	/// <summary>
	/// This name is kept exactly as written, and referencing it only raises an Obsolete warning.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	EFF_START_C2D1D075282B4BFC9796EBA324D75AB6	= 1251546024u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	TEST_TRIG = 2701046043u;

};

} // namespace app.wwise
