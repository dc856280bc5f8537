using System;

namespace app.wwise
{
//---------------------------------------------------------//
internal class TRIGGER_SND_EVENTLIST_SM0198 : TRIGGER_BASE
    {
	#region Variables
	/// <summary>
	/// Only these two toothbottle cues are live. MOVE, MOVE_DROP and TEST_TRIG below are Obsolete,
	/// and TEST_TRIG repeats the value used in other lists.
	/// </summary>
	public const uint SND_MOT_SM0198_SE_TOOTHBOTTLE_1ST_REACTION = 4003005786U;
	public const uint SND_MOT_SM0198_SE_TOOTHBOTTLE_DROP = 2816908773U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM0198_MOVE_DROP = 657076164U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint SND_MOT_SM0198_MOVE = 2414922339U;
	/// <summary>
	///  この Trigger ID は削除予定です
	/// </summary>
	[Obsolete("この Trigger ID は削除予定です")]
	public const uint TEST_TRIG = 2701046043U;
	#endregion
    }
}
