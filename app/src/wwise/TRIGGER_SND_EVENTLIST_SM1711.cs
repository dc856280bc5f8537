

/*
 * Declares door sound trigger IDs as uint constants. Every active name and value matches
 * TRIGGER_SND_EVENTLIST_SM1679, except that SM1679's unlock trigger is absent. In its place is an
 * obsolete talisman bolt-unlock entry, positioned ahead of the three auto-close triggers.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1711 : TRIGGER_BASE
{
	public const uint	SND_DF_SM_DOOR_LOCKED = 1944120582u;
	public const uint	SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287u;
	public const uint	SND_DF_SM_DOOR_CLOSE_SLOW = 246897335u;
	public const uint	SND_DF_SM_DOOR_CREAK_FAST = 1152056099u;
	public const uint	SND_DF_SM_DOOR_CREAK_SLOW = 351620461u;
	public const uint	SND_DF_SM_DOOR_CREAK_STOP = 1467963905u;
	public const uint	SND_DF_SM_DOOR_INSERT_KEY = 2719981345u;
	public const uint	SND_DF_SM_DOOR_KNOCK_L = 1576580005u;
	public const uint	SND_DF_SM_DOOR_KNOCK_M = 803933643u;
	public const uint	SND_DF_SM_DOOR_KNOCK_S = 823571604u;
	public const uint	SND_DF_SM_DOOR_OPEN_KNOB = 3929265293u;
	public const uint	SND_DF_SM_DOOR_OPEN_LOCK = 3396847122u;
	public const uint	SND_DF_SM_DOOR_OPEN_QUICK = 2202510087u;
	public const uint	SND_DF_SM_DOOR_OPEN_SLOW = 3164653848u;
	public const uint	SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578u;
	public const uint	SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428u;
	public const uint	SND_DF_SM_DOOR_CLOSE_LOCK = 920535805u;

	/// <summary>
	/// This is the only obsolete entry in the class, and its value differs from SM1679's unlock
	/// trigger.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM_SE_TALISMAN_DOOR_BOLT_UNLOCK = 2570765698u;

	public const uint	SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880u;
	public const uint	SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466u;
	public const uint	SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789u;
};

} // namespace app.wwise
