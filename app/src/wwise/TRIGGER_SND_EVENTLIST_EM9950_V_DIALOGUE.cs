/*
 * Holds two EM9950 dialogue trigger IDs for the C00 prefix as uint constants.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9950_V_DIALOGUE : TRIGGER_BASE
	{
		public const uint SND_MSG_C00_EM9950_0400 = 4141207095U;
		public const uint SND_MSG_C00_EM9950_0800 = 2944348432U;
	}
}
