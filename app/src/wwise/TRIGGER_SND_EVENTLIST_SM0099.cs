/*
 * Holds a single trigger ID; the empty constructor sets nothing.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0099 : TRIGGER_BASE {
		public const UInt32 SND_DF_SM_PICKUP_DETAIL_SEARCH = 790732690;
		public TRIGGER_SND_EVENTLIST_SM0099() {
		}
		
	}
}
