/*
 * Holds a single trigger ID constant; the constructor adds nothing.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0098 : TRIGGER_BASE {
		public const UInt32 SND_DF_SM_PICKUP_DETAIL_SEARCH = 790732690;
		public TRIGGER_SND_EVENTLIST_SM0098() {
		}
		
	}
}
