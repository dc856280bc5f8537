using System;

namespace app.wwise{
	class TRIGGER_SND_EVENTLIST_SM1760: TRIGGER_BASE {
		public const uint SND_MOT_SM1760_SE_TOILET_HAND_IN = 1385438573u;
		public const uint SND_MOT_SM1760_SE_TOILET_WATER_SURFACE_HAND_IN = 3245153108u;
		public const uint SND_COL_SM1760_SE_TOILET_AMB_LP = 3233988754u;
		public const uint SND_MOT_SM1760_SE_TOILET_FLASH_HANDLE = 776452517u;
		public const uint SND_MOT_SM1760_SE_TOILET_FLASH = 39082900u;
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM1760_SE_TOILET_HAND_OUT = 3815760047u;
		/// <summary>
		/// TEST_TRIG has the value 2701046043 in every list that declares it, so all of them name
		/// one ID.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043u;
	}
}
