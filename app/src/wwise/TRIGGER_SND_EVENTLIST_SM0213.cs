/*
 * Declares TV noise and tape trigger IDs, with looping sounds paired by name to separate stop IDs.
 * It also holds three Obsolete IDs whose use draws compiler warnings.
 */
using System;

namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0213 : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// Each loop has its own stop constant: NOISE_LP pairs with STOP_SM0213_TV_NOISE_LP, and the
	/// AMBASSADOR loop with its own stop. The two stop values differ, 1418534804 versus 883987613.
	/// </summary>
	public const uint SND_FSM_SM0213_TV_NOISE_LP = 2829929026U;
	/// <summary>
	/// Tape A and B are two distinct IDs, and no stop counterpart is declared for either.
	/// </summary>
	public const uint SND_DF_SM0213_TV_TAPE_A = 4015465285U;
	public const uint SND_DF_SM0213_TV_TAPE_B = 4125435777U;
	public const uint SND_FSM_STOP_SM0213_TV_NOISE_LP = 1418534804U;
	public const uint SND_FSM_SM0213_TV_NOISE_AMBASSADOR_LP = 687602858U;
	public const uint SND_FSM_STOP_SM0213_TV_NOISE_AMBASSADOR_LP = 883987613U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_FSM_SM0213_TV_NOISE_AMBASSADOR_CLOSER_LP = 808804935U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_SM0213_TV_NOISE_LP = 197719635U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_DF_STOP_SM0213_TV_NOISE_LP = 186489266U;
	#endregion
    }
}
