/*
 * Holds one start and stop trigger ID pair sharing a suffix, plus an obsolete TEST_TRIG that warns
 * when used.
 */
using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1757: TRIGGER_BASE {
		public const uint EFF_START_06FA5B8BA5364A45A561CF467A0864F3 = 362737028u;
		public const uint EFF_STOP_06FA5B8BA5364A45A561CF467A0864F3 = 2779489262u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
