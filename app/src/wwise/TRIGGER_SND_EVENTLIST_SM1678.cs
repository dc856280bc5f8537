

/*
 * Declares door sound trigger IDs as uint constants. Six are current: knob opening, slow creak and
 * creak stop, each at positions A and B. A longer set is marked Obsolete. The current values equal
 * the same-named _POSITION constants in TRIGGER_SND_EVENTLIST_SM1676_BASIC. Every obsolete
 * SND_DF_SM_DOOR entry repeats the name and value of an active constant in
 * TRIGGER_SND_EVENTLIST_SM1679.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1678 : TRIGGER_BASE
{
	public const uint	SND_DF_SM_DOOR_OPEN_KNOB_POSITION_A = 1196981469u;
	public const uint	SND_DF_SM_DOOR_CREAK_SLOW_POSITION_A = 2240940156u;
	public const uint	SND_DF_SM_DOOR_CREAK_STOP_POSITION_A = 2678639665u;
	/// <summary>
	/// The B trio uses the same three actions as the A trio above but different values, so swapping
	/// suffixes changes which trigger is sent.
	/// </summary>
	public const uint	SND_DF_SM_DOOR_OPEN_KNOB_POSITION_B = 3441709023u;
	public const uint	SND_DF_SM_DOOR_CREAK_SLOW_POSITION_B = 4137993481u;
	public const uint	SND_DF_SM_DOOR_CREAK_STOP_POSITION_B = 3809452773u;

	/// <summary>
	/// The Obsolete attribute makes each reference to the constant compile with a warning that
	/// carries the given message, while the value stays usable. Deleting the constant instead turns
	/// every remaining reference into a compile error.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_FSM_SM0287_DOOR_OPEN = 2592040531u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_LOCKED = 1944120582u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_KNOCK_L = 1576580005u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_KNOCK_M = 803933643u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_KNOCK_S = 823571604u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

	/// <summary>
	/// The auto-close trio is obsolete here but active, with equal values, in both SM1679 and
	/// SM1711.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;
};

} // namespace app.wwise
