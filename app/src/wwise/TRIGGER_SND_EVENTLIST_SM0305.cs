using System;

namespace app.wwise {
	/// <summary>
	/// Trigger IDs for scene SM0305, the chain gimmick. The five live IDs cover grab, pull,
	/// release, gear rotation and unlock.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM0305 : TRIGGER_BASE {
		// common
		public const uint SND_MOT_SM0305_SE_CHAIN_GIMMICK_GRAB				= 0x75BE7B46;	// チェーンギミックを掴むSE
		public const uint SND_MOT_SM0305_SE_CHAIN_GIMMICK_PULL				= 0xFDCB3758;	// チェーンギミックを引っ張っているとき
		public const uint SND_MOT_SM0305_SE_CHAIN_GIMMICK_RELEASE			= 0x1B06E019;	// チェーンギミックを離すSE
		public const uint SND_MOT_SM0305_SE_CHAIN_GIMMICK_ROTATE_GEAR		= 0x57E68C19;	// チェーンギミックのギアの動き
		public const uint SND_MOT_SM0305_SE_CHAIN_GIMMICK_UNLOCK			= 0xAA413640;	// チェーンギミックのロック解除

		/// <summary>
		/// These Pete-only variants are retired; the shared GRAB and PULL IDs above take their
		/// place.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0305_SE_CHAIN_GIMMICK_GRAB_PETE			= 0x535E1534;	// チェーンギミックを掴むSE Pete専用
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0305_SE_CHAIN_GIMMICK_PULL_PETE			= 0x9E94748E;	// チェーンギミックを引っ張っているとき Pete専用
		//これより下局長判断で使用停止。（古い）
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0305_SE_PULL_CHAIN_GIMMICK_A			= 0x81F9B5E9;	// [preserved if reverting] 2C7C8067 / Unused, playback missing
		/// <summary>
		/// The A and B pull IDs are two separate values. Both are marked unused, and the trailing
		/// note says no playback exists for them.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0305_SE_PULL_CHAIN_GIMMICK_B			= 0xBD36E9FD;	// [preserved if reverting] 2C7C8067 / Unused, playback missing
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0305_SWITCH_ON							= 0xAFBCF2C2;	// [preserved if reverting] Given Manual Trigger: SM0305_scale_03_P6_change
		//ここから下にコールバックのIDから削除します
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG											= 0xA0FEB11B;	// 使用停止予定 Play_dev_se	// ★本番検収完了
	}
}
