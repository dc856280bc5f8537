using System;
using viacore;

namespace app.wwise{
	/// <summary>
	/// Dialogue-line trigger IDs for the phone call, numbered in steps of 50 after 0300; no 0200 or
	/// 0250 entry exists.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM0113_AMBASSADOR_V_DIALOGUE : TRIGGER_BASE {
		public const UInt32 SND_MSG_AMBASSADORPHONE_EM9999_0100 = 1253966396;
		public const UInt32 SND_MSG_AMBASSADORPHONE_EM9999_0300 = 4167200169;
		public const UInt32 SND_MSG_AMBASSADORPHONE_EM9999_0350 = 2653597277;
		public const UInt32 SND_MSG_AMBASSADORPHONE_EM9999_0400 = 3832446718;
		public const UInt32 SND_MSG_AMBASSADORPHONE_EM9999_0450 = 1689180416;
		public const UInt32 SND_MSG_AMBASSADORPHONE_EM9999_0500 = 2519063091;
		public const UInt32 SND_MSG_AMBASSADORPHONE_EM9999_0550 = 2101679084;
		public TRIGGER_SND_EVENTLIST_SM0113_AMBASSADOR_V_DIALOGUE() {
		}
		
	}
}
