/*
 * Lists the uint trigger IDs for EM6200 cloth, whoosh, grab and sound start and stop events as
 * constants. The using System line brings in the Obsolete attribute, which marks only the last
 * entry. A reference to that entry draws a compiler warning but still builds.
 */
using System;

namespace app.wwise
{
	internal class TRIGGER_SND_EVENTLIST_EM6200_SE : TRIGGER_BASE
	{
		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SILENCE = 3542504560U;

		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_CROSS_LEG = 576503695U;

		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_LIFTING_KNEE = 682448458U;

		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_ARM = 4022135067U;

		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_LEFT_SHOULDER = 463657955U;

		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_ARM = 1518830334U;

		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_SWING_RIGHT_SHOULDER = 1891297830U;

		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_HARD = 1293716172U;

		public const uint SND_AUTO_EM_SE_MVMT_CLOTH_TWIST_BODY_SMALL = 202876877U;

		public const uint SND_MOT_EM_WHOOSH_FLYING = 758067865U;

		public const uint SND_MOT_EM_SE_WHOOSH_SCRUB_CLOTH = 574092518U;

		/// <summary>
		/// This constant and the next have the same names and values as constants in
		/// TRIGGER_SND_EVENTLIST_EM8100_SE, so a raw ID alone cannot show which class it came from.
		/// </summary>
		public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_L = 4292374704U;

		public const uint SND_MOT_EM_SE_WHOOSH_SWING_ARM_R = 3265406483U;

		public const uint SND_MOT_EM_SE_WHOOSH_SWING_LEG_L = 4129141249U;

		public const uint SND_MOT_EM_SE_WHOOSH_SWING_LEG_R = 460388803U;

		public const uint SND_MOT_EM_SE_MVMT_CLOTH_DODGE = 242364298U;

		public const uint SND_MOT_EM_SE_MVMT_HAND_CATCH = 1250037231U;

		public const uint SND_MOT_EM_SE_MVMT_BODY_GRAB_L = 3557825581U;

		public const uint SND_MOT_EM_SE_MVMT_BODY_GRAB_R = 195485060U;

		public const uint SND_MOT_EM_SE_MVMT_BODY_SQUEEZE = 1991124902U;

		public const uint SND_MOT_EM_SE_SOUND_STOP = 3177711200U;

		public const uint SND_MOT_EM_SE_SOUND_START = 780671150U;

		/// <summary>
		/// The message says this Trigger ID is to be deleted; because no error flag is set, code
		/// that uses it still compiles.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_EM6200_AMBA_VIDEO_NOISE_2CH = 2558671093U;
	}
}
