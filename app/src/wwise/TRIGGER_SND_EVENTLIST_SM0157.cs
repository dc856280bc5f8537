/*
 * Holds the door-sound trigger IDs for this object as unsigned compile-time constants on a
 * TRIGGER_BASE subclass, with no methods or state. Each name and value here also appears in
 * TRIGGER_SND_EVENTLIST_SM0192.
 */
namespace app.wwise
{
	//---------------------------------------------------------//
	internal class TRIGGER_SND_EVENTLIST_SM0157 : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// TRIGGER_SND_EVENTLIST_SM0156_UNIQUE marks these same names and values Obsolete, which makes
	/// the compiler warn on use. No such attribute is set here, so referring to them through this
	/// class compiles without that warning.
	/// </summary>
	public const uint SND_DF_SM_DOOR_LOCKED = 1944120582U;
	public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287U;
	public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335U;
	public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
	public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
	public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
	public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345U;
	public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005U;
	public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643U;
	public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604U;
	public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
	public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
	public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087U;
	public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
	public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578U;
	public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428U;
	public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
	public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
	public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
	public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
	#endregion
    }
}
