/*
 * Lists telephone trigger IDs for two ringing entries, pickup, hang-up and a disconnected-line
 * tone, with TEST_TRIG as the only obsolete entry.
 */
using System;

namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0349 : TRIGGER_BASE {
		// SM0349
		public const uint SND_FSM_SM0113_RINGING_TELEPHONE								= 0x5C696BE4;	// 電話звонок(音色不明)
		public const uint SND_MOT_SM_SE_TELEPHONE_PICKUP								= 0xD4845102;	// 受話器を外す
		public const uint SND_MOT_SM_SE_TELEPHONE_HANGUP								= 0xA00181F6;	// 受話器をおく
		public const uint SND_FSM_SM_SE_TELEPHONE_TONE									= 0x9D21D598;	// 切れた状態のトーン。pp-tson(pp-tson)-pp-tson(pp-tson)....
		public const uint SND_FSM_SM_SE_TELEPHONE_RINGING								= 0xDBBB5720;	// orjinal。電話звонок


		//ここから下にコールバックのIDから削除します
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG														= 0xA0FEB11B;	// 使用停止予定 Play_dev_se	// ★本番検収完了
	}
}
