/*
 * Lists refrigerator trigger IDs as constants: a running loop, lower-door open and close, door
 * holding, and two door cues tied to player motion. Everything after the callback-removal marker
 * is obsolete, including older running and door IDs and a set named for SM0097, and references to
 * those entries compile with warnings.
 */
using System;

namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0329 : TRIGGER_BASE {
		// SM0329
		public const uint SND_GN_SM_SE_REFRIGERATOR_RUNNING_LP							= 0xC93BCA1A;	// 冷蔵庫の本体が動いている間用(Loop)　☆

		// 開店1.5周年イベント(2024年3月)用
		public const uint SND_MOT_SM_SE_REFRIGERATOR_LOWER_DOOR_OPEN					= 0xFA61DF1A;	// 冷蔵庫の下側のドアを開く時
		public const uint SND_MOT_SM_SE_REFRIGERATOR_LOWER_DOOR_CLOSE					= 0xADA97757;	// 冷蔵庫の下側のドアを閉じる時
		public const uint SND_MOT_SM_SE_REFRUGERATIR_DOOR_HOLD							= 0x94D166EE;	// 冷蔵庫のドアを持っている時 (全シーン)
		/// <summary>
		/// The two PL_MOTION entries pair an opening cue with an END cue, and both are IDs separate
		/// from the plain lower-door open and close above.
		/// </summary>
		public const uint SND_MOT_SM0329_SE_REFRIG_OPEN_WITH_PL_MOTION_A				= 0x2F98933D;	// 冷蔵庫の下部ドア開(トーンハンマー「ビリンパウッ！」に同期)
		public const uint SND_MOT_SM0329_SE_REFRIG_OPEN_WITH_PL_MOTION_END				= 0x2EEEE82F;	// 冷蔵庫の下部ドア閉(トーンハンマー「ビリリリリッ」)

		//ここから下にコールバックのIDから削除します
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_GN_SM_REFRIGERATOR_RUNNING_LP								= 0xA3E8CBEF;	// 使用停止予定
		/// <summary>
		/// Of the running-loop IDs in this class only SND_GN_SM_SE_REFRIGERATOR_RUNNING_LP above is
		/// active, and this one and the other FSM and GN running variants are obsolete.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM0329_REFRIGERATOR_RUNNING							= 0xF82FD270;	// ★
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM_SE_REFRIGERATOR_RUNNING							= 0x4EB45364;	// ★
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0329_REFRIGERATOR_LOWER_DOOR_OPEN					= 0xD8FD018F;	// ★
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0329_REFRIGERATOR_LOWER_DOOR_CLOSE					= 0x3AD65055;	// ★
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM_REFRIGERATOR_RUNNING								= 0xAF79EADB;	// ★
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_REFRIGERATOR_LOWER_DOOR_OPEN						= 0xE5E9A977;	// ★
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_REFRIGERATOR_LOWER_DOOR_CLOSE						= 0xE60B8068;	// ★
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_REFRIGE_LOWER_DOOR_OPEN								= 0x04079871;	// ★
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_REFRIGE_LOWER_DOOR_CLOSE								= 0xAF201939;	// ★
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM0329_REFRIGE_RUNNING								= 0x01D95890;	//2023.04.20 今は使われてない
		//S0097
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0097_REFRIGERATOR_LOWER_DOOR_OPEN					= 0xC8F89531;	// 冷蔵庫の下側のドアを開く時
		/// <summary>
		/// The SM0097-named IDs cover both upper and lower doors, while the active list above has
		/// only lower-door open and close plus door hold.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0097_REFRIGERATOR_LOWER_DOOR_CLOSE					= 0xF346D20F;	// 冷蔵庫の下側のドアを閉じる時
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0097_REFRIGERATOR_UPPER_DOOR_OPEN					= 0xFCC2E2EB;	// 冷蔵庫の二階側のドアを開く時
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0097_REFRIGERATOR_UPPER_DOOR_CLOSE					= 0x1E95EA1F;	// 冷蔵庫の二階側のドアを閉じる時
		/// <summary>
		/// This is the SM0097 running loop, and like every entry from the marker down it is
		/// obsolete.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_FSM_SM0097_REFRIGERATOR_RUNNING_LP						= 0x4D6ACCB3;	// 冷蔵庫の本体が動いている間用(Loop)
	}
}
