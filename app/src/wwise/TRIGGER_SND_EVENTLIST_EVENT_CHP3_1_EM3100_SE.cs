//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_EM3100_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds eleven uint trigger IDs for CHP3_1 EM3100 SE, covering chair, eating, table and ROACH
	/// sounds, and none of them is Obsolete.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_EM3100_SE : TRIGGER_BASE
	{
		/// <summary>
		/// CHAIR1 to CHAIR3 and MOVE_CHAIR are four distinct IDs. The numbered ones do not rise
		/// with their suffix (CHAIR2 is lower than CHAIR1 and CHAIR3), so each is looked up by
		/// name.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CHAIR1 = 4054300116;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CHAIR2 = 1896949436;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_CHAIR3 = 1016073891;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_EATING1 = 319660129;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_HIT_TABLE = 1122471564;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_LEAVE_TABLE = 1047309759;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_MOVE_CHAIR = 3340149189;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_STANDING = 3547840512;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_TOUCH_TABLE = 2145596592;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_ROACH_RUB = 591151406;
		public const uint SND_MOT_EVENT_CHP3_EM3100_SE_ROACH_EAT = 2001175573;
	}
}
