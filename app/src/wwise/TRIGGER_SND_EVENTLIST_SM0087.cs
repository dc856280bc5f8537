/*
 * Holds four trigger IDs; OPEN, OPEN_A and OPEN_B are three separate values, so each must be used
 * by its exact name.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0087 : TRIGGER_BASE {
		public const UInt32 SND_MOT_SM0087_OPEN = 903705423;
		public const UInt32 SND_MOT_SM0087_OPEN_A = 53972506;
		public const UInt32 SND_MOT_SM0087_OPEN_B = 1893809906;
		public const UInt32 SND_MOT_SM0087_GRAB = 722125613;
		public TRIGGER_SND_EVENTLIST_SM0087() {
		}
		
	}
}
