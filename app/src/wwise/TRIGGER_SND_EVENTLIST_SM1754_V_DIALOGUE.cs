/*
 * Holds a single message trigger ID in its own class, apart from the main SM1754 set.
 */
using app.wwise;

namespace app.wwise
{
	/// <summary>
	/// SCSM１７５４観察室・実験資料（ムービー終了後）
	/// sound\trigger_eventlist\TRIGGER_SND_EVENTLIST_SM1754_V_DIALOGUE.cri
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1754_V_DIALOGUE : TRIGGER_BASE
	{
		public const uint SND_MSG_C34_EM3250_0100 = 3386015107;
	}
}
