using System;

namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0195 : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// The SWAY start and stop cues come in pairs. Each AUTO ID has a matching AUTO_STOP ID, and
	/// the obsolete A and B variants follow the same pairing. A caller that starts a sway should
	/// fire the matching stop ID.
	/// </summary>
	public const uint SND_AUTO_SM0195_DISK_SWAY = 871225632U;
	public const uint SND_AUTO_STOP_SM0195_DISK_SWAY = 336438832U;
	public const uint SND_DF_SM_SIMPLE_PENDULUM_SWING = 2156741340U;
	public const uint SND_DF_SM_SIMPLE_PENDULUM_SWING_B = 2514326515U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_AUTO_SM0195_DISK_SWAY_A = 1217790182U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_AUTO_SM0195_DISK_SWAY_B = 1378594674U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_AUTO_STOP_SM0195_DISK_SWAY_A = 1419355095U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_AUTO_STOP_SM0195_DISK_SWAY_B = 4093277401U;
	#endregion
    }
}
