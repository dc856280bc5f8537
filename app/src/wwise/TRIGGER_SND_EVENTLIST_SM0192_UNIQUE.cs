using System;

namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0192_UNIQUE : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// Only these four entries stay live in this class. Every other name below is Obsolete here,
	/// even though TRIGGER_SND_EVENTLIST_SM0192 and TRIGGER_SND_EVENTLIST_SM0157 expose the same
	/// names and values without the attribute. Code that should compile without warnings can
	/// reference those classes instead. The KNOB_1 to KNOB_3 IDs match TRIGGER_SND_EVENTLIST_SM0192
	/// exactly. Removing an Obsolete entry here breaks only the callers that reference this class
	/// by name. The numeric ID itself stays reachable through the other lists.
	/// </summary>
	public const uint SND_MOT_SM_DOOR_CLOSE_AUTOMATICALLY = 3939770394U;
	public const uint SND_MOT_SM0192_SE_MOT_DOOR_KNOB_1 = 1196176937U;
	public const uint SND_MOT_SM0192_SE_MOT_DOOR_KNOB_2 = 2092315513U;
	public const uint SND_MOT_SM0192_SE_MOT_DOOR_KNOB_3 = 1347526081U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM_DOOR_KNOB_LOCKED = 1254026479U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM_DOOR_KNOB_RATTLE_A = 4178735015U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM_DOOR_KNOB_RATTLE_B = 1467878065U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_LOCKED = 1944120582U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_CLOSE_QUICK = 3486367287U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_CLOSE_SLOW = 246897335U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_CREAK_FAST = 1152056099U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_CREAK_SLOW = 351620461U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_CREAK_STOP = 1467963905U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_INSERT_KEY = 2719981345U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_KNOCK_L = 1576580005U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_KNOCK_M = 803933643U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_KNOCK_S = 823571604U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_OPEN_KNOB = 3929265293U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_OPEN_LOCK = 3396847122U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_OPEN_QUICK = 2202510087U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_OPEN_SLOW = 3164653848U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_PULL_OUT_KEY = 1546016578U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_RELEASE_KNOB = 3052396428U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_CLOSE_LOCK = 920535805U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_SHORT = 92760880U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_AUTO_CLOSE_CREAK_LONG = 3113391466U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM_DOOR_AUTO_CLOSE = 3202476789U;
	#endregion
    }
}
