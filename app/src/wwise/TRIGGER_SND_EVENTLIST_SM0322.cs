/*
 * Holds the same detail-inspection trigger ID, 0xF29ACF23, that SM0321 uses.
 */
namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM0322 : TRIGGER_BASE
	{
		// SM0322
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH							= 0xF29ACF23;	// 細部調査用
	}
}
