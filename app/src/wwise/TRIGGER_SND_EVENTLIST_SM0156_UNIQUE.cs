using System;

namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0156_UNIQUE : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// ドアのキシミ音(ゆっくり)
	/// </summary>
	public const uint SND_MOT_SM_SE_DOOR_CREAK_SLOW = 4208365338U;
	/// <summary>
	/// キシミ音を止める
	/// </summary>
	public const uint SND_MOT_SM_DOOR_CREAK_STOP = 207175357U;
	/// <summary>
	/// ドアが開く(ゆっくり)
	/// </summary>
	public const uint SND_MOT_SM_DOOR_OPEN_SLOW = 2969260551U;
	/// <summary>
	/// ドアのキシミ音(はやい)
	/// </summary>
	public const uint SND_MOT_SM_DOOR_CREAK_FAST = 3735591898U;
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
