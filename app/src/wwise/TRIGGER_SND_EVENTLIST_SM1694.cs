

/*
 * Holds one rocking-chair sound trigger ID and the obsolete shared TEST_TRIG.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1694 : TRIGGER_BASE
{
	public const uint	SND_AUTO_SM1694_SE_CHAIR_ROCKING	= 1645389903u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	TEST_TRIG = 2701046043u;
};

} // namespace app.wwise
