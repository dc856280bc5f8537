/*
 * Holds two ladder trigger IDs, one for grabbing and one for foot contact.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0323 : TRIGGER_BASE {
		// シーン番号
		public const uint SND_MOT_SM_SE_LADDER_GRAB										= 0xDE3DF0BA;	// ユニーク→コモン　 人がタラップを掴んだ時
		public const uint SND_MOT_SM_SE_LADDER_FOOT										= 0x89D29343;	// ユニーク→コモン 人がタラップを足がついた時
	}
}
