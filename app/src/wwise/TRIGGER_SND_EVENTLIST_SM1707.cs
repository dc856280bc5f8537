

/*
 * Holds book and detail-search sound trigger IDs, plus obsolete page-flip entries and one entry
 * named for SM1402.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1707 : TRIGGER_BASE
{
	public const uint	SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
	public const uint	SND_MOT_SM_SE_BOOK_OPEN = 1268401288u;
	public const uint	SND_MOT_SYSTEM_ID_SE_ICONIC_SOUND = 276591470u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM_SE_BOOK_PAGE_FLIP = 2196918855u;
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM1707_SE_BOOK_PAGE_FLIP = 1212413359u;

	/// <summary>
	/// The name carries SM1402, not SM1707, and it is obsolete, so any use compiles with a warning.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_FSM_SM1402_SE_DOOL_SHED_MOLD_LP = 3228861252u;

};

} // namespace app.wwise
