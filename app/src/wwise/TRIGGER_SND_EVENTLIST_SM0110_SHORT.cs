/*
 * Repeats only the two current SM0110 trigger IDs, with identical values, and leaves out the
 * obsolete ones.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0110_SHORT : TRIGGER_BASE {
		public const UInt32 SND_FSM_SM0110_CLOCK_TICK_LP = 1576777391;
		public const UInt32 SND_FSM_STOP_SM0110_CLOCK_TICK_LP = 2404017481;
		public TRIGGER_SND_EVENTLIST_SM0110_SHORT() {
		}
		
	}
}
