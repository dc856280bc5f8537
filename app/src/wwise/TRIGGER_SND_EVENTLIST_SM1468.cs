/*
 * The TV on-loop and off IDs are active under the SND_FSM_ prefix, along with a third SND_FSM_ ID
 * shared with the dialogue list. The Obsolete SND_MOT_ TV IDs have different values.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1468 : TRIGGER_BASE
	{
		public const uint SND_FSM_SM1468_SE_TV_TURN_ON_LP = 3899967517u;

		public const uint SND_FSM_SM1468_SE_TV_TURN_OFF = 1569027192u;

		public const uint SND_FSM_SM1468_SE_MIA_ZOE_LUCAS = 2124154283u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1468_SE_TV_TURN_ON_LP = 2037499438u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1468_SE_TV_TURN_OFF = 2775150577u;
	}
}
