//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP324_EM2000_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Lists nine numbered trigger IDs, MVMT1 to MVMT9, for CHP324 EM2000 SE. The values do not
	/// rise with the suffix (MVMT2 is 3462090000 and MVMT3 is 295810660), so an index cannot be
	/// turned into an ID by arithmetic. A caller that picks by number needs an explicit mapping of
	/// these constants.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP324_EM2000_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP324_EM2000_SE_MVMT1 = 1880976351;
		public const uint SND_MOT_EVENT_CHP324_EM2000_SE_MVMT2 = 3462090000;
		public const uint SND_MOT_EVENT_CHP324_EM2000_SE_MVMT3 = 295810660;
		public const uint SND_MOT_EVENT_CHP324_EM2000_SE_MVMT4 = 4243449197;
		public const uint SND_MOT_EVENT_CHP324_EM2000_SE_MVMT5 = 2269992280;
		public const uint SND_MOT_EVENT_CHP324_EM2000_SE_MVMT6 = 886053967;
		public const uint SND_MOT_EVENT_CHP324_EM2000_SE_MVMT7 = 2840416263;
		public const uint SND_MOT_EVENT_CHP324_EM2000_SE_MVMT8 = 246574694;
		public const uint SND_MOT_EVENT_CHP324_EM2000_SE_MVMT9 = 3149420430;
	}
}
