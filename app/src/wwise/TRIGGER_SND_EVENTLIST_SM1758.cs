/*
 * Holds a single start trigger ID and an obsolete TEST_TRIG that warns on use.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1758: TRIGGER_BASE {
		public const uint EFF_START_1C5C70EE13DC4CAAB3967373AFEDD935 = 515217807u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
