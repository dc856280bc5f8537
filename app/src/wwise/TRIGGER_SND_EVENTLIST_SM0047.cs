/*
 * Holds one unsigned 32-bit trigger ID as a compile-time constant.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0047 : TRIGGER_BASE {
		public const UInt32 SND_GN_SM0047_SE_FAN_LP = 3283707302;
		public TRIGGER_SND_EVENTLIST_SM0047() {
		}
		
	}
}
