

/*
 * Holds two sound trigger IDs for setting a shotgun onto a statue, followed by obsolete
 * palm-switch and trapped-hand entries and TEST_TRIG.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1687 : TRIGGER_BASE
{
	public const uint	SND_FSM_SM_SE_DUMMYSHOTGUN_SET_TO_STATUE	= 3081326001u;
	public const uint	SND_FSM_SM_SE_PUMPSHOTGUN_SET_TO_STATUE		= 3024536688u;

	/// <summary>
	/// These four SM1687-specific motion triggers are all obsolete. Any remaining references still
	/// compile, but with warnings.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM1687_SE_PALM_SWITCH_PRESS_AND_RELEASE	= 1191912977u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM1687_SE_PL_HAND_TRAPPED = 1498354891u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM1687_SE_PL_HAND_RELEASED = 2332298025u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM1687_SE_PL_PLACE_HAND_TO_TRAP = 1966075771u;


	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	TEST_TRIG = 2701046043u;
};

} // namespace app.wwise
