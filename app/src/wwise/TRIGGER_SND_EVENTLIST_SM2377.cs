/*
 * Holds four trigger ID constants. SND_DF_SM_SE_INTERACT_DETAIL_SERACH repeats the number
 * 4070231843, which the SM2383 list also declares.
 */
namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_SM2377 : TRIGGER_BASE
{
	public const uint SND_MOT_SM2377_SE_WRENCH_FIT = 3115016580u;

	public const uint SND_MOT_SM2377_SE_WRENCH_REMOVE = 499353448u;

	public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

	public const uint SND_MOT_SM2377_SE_WRENCH_ROTATE = 3334647812u;
}
