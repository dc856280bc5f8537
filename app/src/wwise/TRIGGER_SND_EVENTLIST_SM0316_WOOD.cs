/*
 * Repeats the six active chain cut, shake, drop and touch IDs of the SM0316 list with identical
 * values, but leaves out its obsolete entries.
 */
namespace app.wwise {
	internal class TRIGGER_SND_EVENTLIST_SM0316_WOOD : TRIGGER_BASE {
		public const uint SND_MOT_SM_SE_CHAIN_CUT										= 0x238AF2DE;	// チェーンを切る時SE
		public const uint SND_MOT_SM0316_CHAIN_CUT_SHAKE_A								= 0x4AEBE0B7;	// チェーンを切った時にシャーク

		public const uint SND_MOT_SM0316_SE_CHAIN_CUT_DROP								= 0x4AF0B2C0;	// チェーンが落下時

		public const uint SND_MOT_SM0316_CHAIN_CUT_SHAKE_B								= 0xEC4E076A;	// ドンBGMに上書き
		public const uint SND_MOT_SM_SE_CHAIN_TOUCHED									= 0xC516DAE2;	// 鎖に触れた時
		public const uint SND_MOT_SM_SE_CHAIN_NEEDS_TO_BE_CUT							= 0x3256D2C2;	// 鎖が切れることを教えるSEです。
	}
}
