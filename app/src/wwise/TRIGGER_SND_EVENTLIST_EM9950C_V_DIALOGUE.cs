/*
 * Holds a single EM9950C dialogue trigger ID as a uint constant.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9950C_V_DIALOGUE : TRIGGER_BASE
	{
		public const uint SND_MSG_C41_EM9950C_0350 = 3081082914U;
	}
}
