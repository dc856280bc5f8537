/*
 * Holds one active trash-can trigger ID. The Obsolete SND_FSM_ variant has a different value, so
 * the two fields are not interchangeable.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1096 : TRIGGER_BASE
	{
		public const uint SND_MOT_SM1096_SE_TRASHCAN_OPEN = 3096015677u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM1096_SE_TRASHCAN_OPEN = 1122698038u;
	}
}
