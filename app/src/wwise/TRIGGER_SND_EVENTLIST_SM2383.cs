/*
 * Holds one trigger ID, 4070231843, the same name and number the SM2377 list declares.
 */
namespace app.wwise;

internal class TRIGGER_SND_EVENTLIST_SM2383 : TRIGGER_BASE
{
	public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;
}
