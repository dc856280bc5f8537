//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP324_EM3400.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds the CHP324 EM3400 trigger IDs: one MOLD constant and six numbered MVMT constants.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP324_EM3400 : TRIGGER_BASE
	{
		/// <summary>
		/// The class name has no SE suffix, yet every constant name here still contains SE, so
		/// spell each one exactly as written.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP324_EM3400_SE_MOLD = 2875316725;
		public const uint SND_MOT_EVENT_CHP324_EM3400_SE_MVMT1 = 2123262618;
		public const uint SND_MOT_EVENT_CHP324_EM3400_SE_MVMT2 = 4189826317;
		public const uint SND_MOT_EVENT_CHP324_EM3400_SE_MVMT3 = 3743235705;
		public const uint SND_MOT_EVENT_CHP324_EM3400_SE_MVMT4 = 1207448514;
		public const uint SND_MOT_EVENT_CHP324_EM3400_SE_MVMT5 = 1860712623;
		public const uint SND_MOT_EVENT_CHP324_EM3400_SE_MVMT6 = 322761036;
	}
}
