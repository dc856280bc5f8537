/*
 * Collects trigger IDs for a door object: motion-driven knob and auto-close sounds first, then the
 * shared SND_DF_SM_DOOR set, then five Obsolete IDs that compile with warnings. Only constants
 * live here, with no methods or state. The motion and knob values reappear in
 * TRIGGER_SND_EVENTLIST_SM0192_UNIQUE, and the SND_DF_SM_DOOR block matches
 * TRIGGER_SND_EVENTLIST_SM0157 name for name.
 */
using System;

namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0192 : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// These SND_MOT_SM names differ from the Obsolete SND_MOT_SM0192 names further down, which
	/// carry other values, e.g. 3939770394 here versus 1571976459 for the Obsolete auto-close ID.
	/// </summary>
	public const uint SND_MOT_SM_DOOR_CLOSE_AUTOMATICALLY = 3939770394U;
	/// <summary>
	/// This ID and the two rattle IDs are declared without Obsolete here, but
	/// TRIGGER_SND_EVENTLIST_SM0192_UNIQUE marks the same values Obsolete.
	/// </summary>
	public const uint SND_MOT_SM_DOOR_KNOB_LOCKED = 1254026479U;
	public const uint SND_MOT_SM_DOOR_KNOB_RATTLE_A = 4178735015U;
	public const uint SND_MOT_SM_DOOR_KNOB_RATTLE_B = 1467878065U;
	/// <summary>
	/// The suffixes 1 to 3 give three separate IDs. Nothing in this class links them, so any order
	/// or choice among them is left to the caller.
	/// </summary>
	public const uint SND_MOT_SM0192_SE_MOT_DOOR_KNOB_1 = 1196176937U;
	public const uint SND_MOT_SM0192_SE_MOT_DOOR_KNOB_2 = 2092315513U;
	public const uint SND_MOT_SM0192_SE_MOT_DOOR_KNOB_3 = 1347526081U;
	/// <summary>
	/// These twenty door IDs are the values that TRIGGER_SND_EVENTLIST_SM0156_UNIQUE and
	/// TRIGGER_SND_EVENTLIST_SM0192_UNIQUE mark Obsolete. Using them through this class avoids the
	/// warning.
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
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM0192_DOOR_CLOSE_AUTOMATICALLY = 1571976459U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM0192_DOOR_KNOB_LOCKED = 2769074371U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM0192_DOOR_KNOB_RATTLE_A = 3762597183U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM0192_DOOR_KNOB_RATTLE_B = 2407298179U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint TEST_TRIG = 2701046043U;
	#endregion
    }
}
