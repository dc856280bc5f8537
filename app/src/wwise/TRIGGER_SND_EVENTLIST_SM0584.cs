/*
 * Trigger IDs for detail search and for video loading and eject, with six older IDs marked
 * Obsolete.
 */
using System;
using app.wwise;
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0584 : TRIGGER_BASE {
		public const uint SND_DF_SM_SE_INTERACT_DETAIL_SERACH = 4070231843;
		/// <summary>
		/// The current loading and eject values differ from both obsolete pairs below, so moving a
		/// caller off an obsolete name changes the trigger ID it sends.
		/// </summary>
		public const uint SND_MOT_SM_SE_VIDEO_LOADING = 2427819508;
		public const uint SND_MOT_SM_SE_VIDEO_EJECT = 2915441863;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0584_VIDEO_TAPE_EJECT_FROM_CAMCORDER = 2430345153;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0584_VIDEO_LOADING = 3247651723;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0584_VIDEO_EJECT = 831375922;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_DF_SM_PICKUP_DETAIL_SEARCH = 790732690;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VIDEO_LOADING = 3355241285;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_VIDEO_EJECT = 3429750920;
	}
}
