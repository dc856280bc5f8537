using System;

namespace app.wwise {
	/// <summary>
	/// シム用トリガーIDリスト
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1913 : TRIGGER_BASE {
		/// <summary>
		/// SND_MOT_SM1913_SE_LEVER_PULL
		/// </summary>
		public const uint SND_MOT_SM1913_SE_LEVER_PULL = 329530486;
		/// <summary>
		/// SND_MOT_SM1913_SE_LEVER_PUSH
		/// </summary>
		public const uint SND_MOT_SM1913_SE_LEVER_PUSH = 4075520120;
		/// <summary>
		/// テスト用トリガー
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}	// TRIGGER_SND_EVENTLIST_SM1913
}	// namespace app.wwise
