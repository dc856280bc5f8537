using System;

namespace app.wwise {
	/// <summary>
	/// Trigger IDs for scene SM0307. Only the single switch ID is live, and its comment marks it as
	/// unused.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM0307 : TRIGGER_BASE {
		// SM0307
		public const uint SND_MOT_SM0307_SWITCH_ON							= 0x5ADF0AC8;	// UNUSED External Source

		//ここから下にコールバックのIDから削除します
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG											= 0xA0FEB11B;	// 使用停止予定 Play_dev_se	// ★本番検収完了
	}
}
