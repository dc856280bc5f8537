

/*
 * Holds pot-lid grab and place trigger IDs specific to SM1716, followed by obsolete generic and
 * SM256-named lid entries.
 */
namespace app.wwise {
internal class TRIGGER_SND_EVENTLIST_SM1716 : TRIGGER_BASE
{
	public const uint	SND_MOT_SM1716_SE_POT_LID_GRABBED = 3394329446u;
	public const uint	SND_MOT_SM1716_SE_POT_LID_PLACED = 1186582825u;

	/// <summary>
	/// The obsolete generic grab and place entries differ in value from the SM1716 ones, so
	/// switching to the new names changes the value that is sent.
	/// </summary>
	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM_SE_POT_LID_GRABBED = 3618668124u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM_SE_POT_LID_PLACED = 3205787297u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM_SE_POT_LID_PLACE = 4105858971u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM_SE_POT_LID_DROP = 3511945766u;

	[System.Obsolete("この Trigger ID は削除予定です")]
	public const uint	SND_MOT_SM256_SE_POT_LID_DROP = 1868817879u;
};

} // namespace app.wwise
