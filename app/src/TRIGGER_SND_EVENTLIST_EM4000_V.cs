namespace app
{
namespace wwise
{

	///
	/// EM4000_V(生成済みイベント)用のTrigger定義
	///
	internal class TRIGGER_SND_EVENTLIST_EM4000_V : TRIGGER_BASE
	{
		// 声：アイドル。SND_MOT用
		public const uint SND_MOT_EM4000_V_IDLE_BREATH = 954573060;

		// 声（噛みつき始）モードンも兼用。：
		public const uint SND_MOT_EM4000_V_ATK_BITE_START = 201367272;

		// 声（Ｓ攻撃）
		public const uint SND_MOT_EM4000_V_ATK_S = 1898079666;

		// 声（小攻撃予兆）
		public const uint SND_MOT_EM4000_V_ATK_S_OMEN = 3050214513;

		// 声：噛みつき（Caution取れなくなる）：
		public const uint SND_MOT_EM4000_V_ATK_BITE_PL = 1124790876;

		// 声：腕振り系（左手ノーマル(生成済み)到達点全破棄とかも含めて）
		public const uint SND_MOT_EM4000_V_ATK_SCRATCH = 3182801482;

		// 声（くらいＳ弱）
		public const uint SND_MOT_EM4000_V_DMG_S = 3268786621;

		// 声: ダメージL
		public const uint SND_MOT_EM4000_V_DMG_L = 4133716995;

		// 声（ブレス）
		public const uint SND_MOT_EM4000_V_DMG_BREATH = 3100006642;

		// 声（脅しJ、チラLで統括）
		public const uint SND_MOT_EM4000_V_THREAT = 224250777;

		// 声（支配抵抗＝振りほどき）
		public const uint SND_MOT_EM4000_V_DMG_STRUGGLE = 4237077832;

		// 声（喉ブレス）
		public const uint SND_MOT_EM4000_V_THROAT_BREATH = 2505876734;

		// 停止：モードン声が鳴っている時にシーン切り替えをした際の停止処理
		public const uint SND_DF_STOP_EM_MOLDEAD_V_ALL_STOP = 1900364861;

		// 声：ブレス常駐（SND_MOT含め全領域で出して良いブレス）：
		public const uint SND_DF_EM_V_BREATH = 2423816517;

		// ■グレイ制度
		// 
		// 声（噛みつきの弱チェイン時）：使っていない様なので削除(2021/06/15)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_AUTO_EM4000_V_ATK_EAT = 1100937674;

		// 
		// 死の第3段後半使用予定:奇形体専門官と相談。弊社は了承済み。→(2021/6/2)フェーズ3と4は還る前から共通なので、
		// 他の絡ますシーンと整合とれなくなるので切り分けました。最も今回は還る前のボイスが無いため
		// 梟盤側にマージされ且つ、操作するのがEM4000だったので今回は実際に削る作業はしません。
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_DF_EM4000_V_DEAD_CH3_4_TEMPORARY_TREATMENT = 89063593;

		// 
		// Dev用トリガー：
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint TEST_TRIG = 2701046043;

	};	// TRIGGER_SND_EVENTLIST_EM4000_V
} // namespace wwise
} // namespace app
