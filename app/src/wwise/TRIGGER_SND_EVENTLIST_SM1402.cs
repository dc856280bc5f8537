/*
 * Holds the active SND_DF_SM_SE_INTERACT_DETAIL_SERACH ID and a loop ID. The Obsolete SND_FSM_
 * form of that name has a different value, and TEST_TRIG is the shared Obsolete test ID.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_SM1402 : TRIGGER_BASE
	{
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843u;

		public const uint SND_FSM_SM1402_SE_DOOL_SHED_MOLD_LP = 3228861252u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM_SE_INTERACT_DETAIL_SERACH = 2778465347u;

		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
