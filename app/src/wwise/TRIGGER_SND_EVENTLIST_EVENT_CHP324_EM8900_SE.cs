//////////////////////////////////////////////////////////////////////////
//  TRIGGER_SND_EVENTLIST_EVENT_CHP324_EM8900_SE.cs
//
//  This file is auto-generated; do not modify.
//

using app;

namespace app.wwise
{
	/// <summary>
	/// Holds five uint trigger IDs for CHP324 EM8900 SE.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_EVENT_CHP324_EM8900_SE : TRIGGER_BASE
	{
		public const uint SND_MOT_EVENT_CHP324_EM8900_SE_APPEAR = 3920244422;
		public const uint SND_MOT_EVENT_CHP324_EM8900_SE_SPLASH = 93402294;
		/// <summary>
		/// VOX_MONO and VOX_STEREO hold unrelated values, 2984032687 and 3292726844, so a caller
		/// chooses between them by constant.
		/// </summary>
		public const uint SND_MOT_EVENT_CHP324_EM8900_SE_VOX_MONO = 2984032687;
		public const uint SND_MOT_EVENT_CHP324_EM8900_SE_VOX_STEREO = 3292726844;
		public const uint SND_MOT_EVENT_CHP324_EM8900_SE_APPEAR_SHORT = 2138511981;
	}
}
