/*
 * Holds box opening trigger IDs with A and END steps and a noise LP ID. Three Obsolete constants,
 * including older switchboard names, still compile but warn on use.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1780: TRIGGER_BASE {
		public const uint SND_MOT_SM1780_SE_BOX_OPEN_A = 2184227676u;
		public const uint SND_FSM_SM1780_SE_UNKNOWN_NOISE_LP = 597461695u;
		public const uint SND_MOT_SM1780_SE_BOX_OPEN_END = 846521203u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_SE_SWITCHBOARD_TYPE_BOX_OPEN = 2582655341u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1780_SE_SWITCHBOARD_OPEN = 2475799984u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
