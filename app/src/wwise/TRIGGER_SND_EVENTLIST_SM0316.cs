using System;

namespace app.wwise {
	/// <summary>
	/// Trigger IDs for scene SM0316, the chain cut. The live set has exactly the same names and
	/// values as TRIGGER_SND_EVENTLIST_SM0316_WOOD, so a change here has to be made there as well.
	/// </summary>
	internal class TRIGGER_SND_EVENTLIST_SM0316 : TRIGGER_BASE {
		public const uint SND_MOT_SM_SE_CHAIN_CUT										= 0x238AF2DE;	// チェーンを切る時SE
		public const uint SND_MOT_SM0316_CHAIN_CUT_SHAKE_A								= 0x4AEBE0B7;	// チェーンを切った時にシャーク

		public const uint SND_MOT_SM0316_SE_CHAIN_CUT_DROP								= 0x4AF0B2C0;	// チェーンが落下時

		/// <summary>
		/// Per the comment, this ID overrides the BGM. It is not just another sound effect on top.
		/// </summary>
		public const uint SND_MOT_SM0316_CHAIN_CUT_SHAKE_B								= 0xEC4E076A;	// ドンBGMに上書き
		public const uint SND_MOT_SM_SE_CHAIN_TOUCHED									= 0xC516DAE2;	// 鎖に触れた時
		public const uint SND_MOT_SM_SE_CHAIN_NEEDS_TO_BE_CUT							= 0x3256D2C2;	// 鎖が切れることを教えるSEです。

		//S0316_chain_cut - ここから下局長チェック済みで使用停止
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0316_CHAIN_CUT_DROP									= 0x4F41D37E;	// この Trigger ID は削除予定です // チェーンが落下時
		/// <summary>
		/// These retired chain-cut IDs have different values from the live ones above, even where
		/// the meaning is the same.
		/// </summary>
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM_CHAIN_CUT											= 0xFB05885D;	// （局長チェック完了）（）チェーンを切る時
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0316_CHAIN_CUT										= 0x1C9D669B;	// この Trigger ID は削除予定です (局長チェック完了)　// チェーンを切る時
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint SND_MOT_SM0316_CHAIN_CHAIN_CUT_SHAKE							= 0xB1E534DC;	// この Trigger ID は削除予定です(局長チェック完了)　// チェーンを切った時にシャーク
		//ここから下にコールバックのIDから削除します
		[Obsolete("この Trigger ID は削除予定です")]
		public const uint TEST_TRIG															= 0xA0FEB11B;	// 使用停止予定 Play_dev_se	// ★本番検収完了
	}
}
