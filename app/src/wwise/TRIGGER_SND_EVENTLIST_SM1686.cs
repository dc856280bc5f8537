

/*
 * Holds put-in and take-off sound trigger IDs for the left and right arm, plus an obsolete
 * TEST_TRIG.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1686 : TRIGGER_BASE
{
	public const uint	SND_FSM_SM1686_SM_SE_LEFT_ARM_PUT_IN			= 734594404u;
	public const uint	SND_FSM_SM1686_SM_SE_LEFT_ARM_TAKE_OFF		= 4023959955u;
	public const uint	SND_FSM_SM1686_SM_SE_RIGHT_ARM_PUT_IN			= 1328166786u;
	public const uint	SND_FSM_SM1686_SM_SE_RIGHT_ARM_TAKE_OFF		= 3738461924u;


	/// <summary>
	/// Referencing this shared test value compiles with an Obsolete warning. It does not fail the
	/// build.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	TEST_TRIG = 2701046043u;
};

} // namespace app.wwise
