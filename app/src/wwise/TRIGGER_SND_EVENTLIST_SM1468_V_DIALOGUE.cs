/*
 * Holds two message IDs and a third ID with the same name and value as in
 * TRIGGER_SND_EVENTLIST_SM1468. It also has an Obsolete message ID with a value of its own.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1468_V_DIALOGUE : TRIGGER_BASE
	{
		public const uint SND_MSG_C35_EM3250_1000 = 4191301919u;

		public const uint SND_MSG_C35_EM3450_1000 = 705220930u;

		public const uint SND_FSM_SM1468_SE_MIA_ZOE_LUCAS = 2124154283u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MSG_C35_EM3450_3250_1000 = 483545999u;
	}
}
