using System;

namespace app.wwise {
	/// <summary>
	/// シム用トリガーIDリスト
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM1909 : TRIGGER_BASE {
		/// <summary>
		/// SND_MOT_SM_SE_SWITCH_ON
		/// </summary>
		public const uint SND_MOT_SM_SE_SWITCH_ON = 2689357948;
		/// <summary>
		/// テスト用トリガー
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG = 2701046043;
	}	// TRIGGER_SND_EVENTLIST_SM1909
}	// namespace app.wwise
