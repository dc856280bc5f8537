/*
 * Holds a single EM9950B dialogue trigger ID as a uint constant.
 */
namespace app.wwise
{
	/// <summary>サウンドトリガーイベントリスト</summary>
	internal class TRIGGER_SND_EVENTLIST_EM9950B_V_DIALOGUE : TRIGGER_BASE
	{
		public const uint SND_MSG_C41_EM9950B_0280 = 516096264U;
	}
}
