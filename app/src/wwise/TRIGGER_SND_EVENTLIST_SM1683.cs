

/*
 * Holds two box sound trigger IDs and an obsolete TEST_TRIG whose value, 2701046043, is shared
 * with the TEST_TRIG of many other classes here.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1683 : TRIGGER_BASE
{
	public const uint	SND_MOT_SM_SE_KEYPICKBOX_OPEN = 642181381u;
	public const uint	SND_FSM_SM_SE_BOX_CANT_OPEN = 2413180346u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	TEST_TRIG = 2701046043u;
};

} // namespace app.wwise
