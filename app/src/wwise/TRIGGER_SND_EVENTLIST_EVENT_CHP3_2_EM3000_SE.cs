//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP3_2_EM3000_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds six uint trigger IDs for CHP3_2 EM3000 SE.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_2_EM3000_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BATHROOM_DOOR = 904297085;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_BATHTAB_HIT = 4079127103;
		/// <summary>
		/// The two NECK_GRAPPLE IDs, and likewise CREST and CREST2, are unrelated values. Each step
		/// is sent by its own constant, not by adding to a base value.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_MVMT_NECK_GRAPPLE_01 = 3286320714;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_MVMT_NECK_GRAPPLE_02 = 3806523759;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CREST = 1067594420;
		public const uint SND_MOT_EVENT_CHP3_EM3000_SE_CREST2 = 2622663806;
	}
}
