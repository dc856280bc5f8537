//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_EM3200_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds eight uint trigger IDs for CHP3_1 EM3200 SE.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP3_1_EM3200_SE : TRIGGER_BASE
	{
		/// <summary>
		/// FOOD_THROW1 and FOOD1, like the HAND_TBLE and THROW_CLOTH series, carry numbers in their
		/// names that their values do not reflect, so each must be referenced by its own constant.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP3_EM3200_SE_FOOD_THROW1 = 2301965910;
		public const uint SND_MOT_EVENT_CHP3_EM3200_SE_FOOD1 = 914759492;
		public const uint SND_MOT_EVENT_CHP3_EM3200_SE_HAND_TBLE1 = 3575468027;
		public const uint SND_MOT_EVENT_CHP3_EM3200_SE_HAND_TBLE2 = 3769921997;
		public const uint SND_MOT_EVENT_CHP3_EM3200_SE_THROW_CLOTH1 = 1896790912;
		public const uint SND_MOT_EVENT_CHP3_EM3200_SE_THROW_CLOTH2 = 4114890053;
		public const uint SND_MOT_EVENT_CHP3_EM3200_SE_THROW_CLOTH3 = 647927991;
		public const uint SND_MOT_EVENT_CHP3_EM3200_SE_DISH = 1091240908;
	}
}
