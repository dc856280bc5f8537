/*
 * Holds one trigger ID as a public unsigned 32-bit constant.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0108 : TRIGGER_BASE {
		public const UInt32 SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
		public TRIGGER_SND_EVENTLIST_SM0108() {
		}
		
	}
}
