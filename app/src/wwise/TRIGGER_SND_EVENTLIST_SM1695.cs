

/*
 * Holds the shared detail-search trigger ID and the obsolete shared TEST_TRIG.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1695 : TRIGGER_BASE
{
	public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	TEST_TRIG = 2701046043u;
};

} // namespace app.wwise
