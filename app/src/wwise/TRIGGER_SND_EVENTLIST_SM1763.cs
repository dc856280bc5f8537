/*
 * Holds one sofa sound trigger ID and an obsolete TEST_TRIG that warns on use.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1763: TRIGGER_BASE {
		public const uint SND_MOT_SM1763_SE_SOFA_SIT_DOWN = 2183490373u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
