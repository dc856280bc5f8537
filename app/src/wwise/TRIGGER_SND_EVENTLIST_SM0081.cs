/*
 * Holds four current trigger IDs, none obsolete, in a class whose empty constructor adds no state.
 */
using System;

namespace app.wwise{
	internal class TRIGGER_SND_EVENTLIST_SM0081 : TRIGGER_BASE {
		public const UInt32 SND_MOT_SM0081_GRAB = 2665182054;
		public const UInt32 SND_MOT_SM0081_APPLY_A = 2225234530;
		public const UInt32 SND_MOT_SM0081_PUT = 4290312444;
		public const UInt32 SND_MOT_SM0081_APPLY_B = 2905900786;
		public TRIGGER_SND_EVENTLIST_SM0081() {
		}
		
	}
}
