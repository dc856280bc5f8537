/*
 * Holds one detail-inspection trigger ID, the same value that SM0322 uses.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0321 : TRIGGER_BASE {
		// SM0321
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH							= 0xF29ACF23;	// 細部調査用

	}
}
