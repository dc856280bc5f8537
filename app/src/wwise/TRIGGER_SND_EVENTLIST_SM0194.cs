using System;

namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0194 : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// TEST_TRIG below carries 2701046043, the same value as in TRIGGER_SND_EVENTLIST_SM0192 and
	/// TRIGGER_SND_EVENTLIST_SM0198.
	/// </summary>
	public const uint SND_MOT_SM0194_SE_TALISMAN_TOUCHED = 2194106244U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM_SE_TOUCHED = 1365092263U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint TEST_TRIG = 2701046043U;
	#endregion
    }
}
