namespace app
{
namespace wwise
{

	///
	/// EM4100_V(生成済みイベント)用のTrigger定義
	///
	internal class TRIGGER_SND_EVENTLIST_EM4100_V : TRIGGER_BASE
	{
		// 声：アイドル。SND_MOT用
		public const uint SND_MOT_EM4100_V_IDLE_BREATH = 1463172211;

		// 声（噛みつき始）モードンも兼用。：
		public const uint SND_MOT_EM4100_V_ATK_BITE_START = 1123262176;

		// 声（Ｓ攻撃）
		public const uint SND_MOT_EM4100_V_ATK_S = 1219741074;

		// 声（小攻撃予兆）
		public const uint SND_MOT_EM4100_V_ATK_S_OMEN = 4267268292;

		// 声：噛みつき（Caution取れなくなる）：
		public const uint SND_MOT_EM4100_V_ATK_BITE_PL = 1805798950;

		// 声：腕振り系（左手ノーマル(生成済み)到達点全破棄とかも含めて）
		public const uint SND_MOT_EM4100_V_ATK_SCRATCH = 3023551061;

		// 声（くらいＳ弱）
		public const uint SND_MOT_EM4100_V_DMG_S = 2151556546;

		// 声: ダメージL
		public const uint SND_MOT_EM4100_V_DMG_L = 436114026;

		// 声（ブレス）
		public const uint SND_MOT_EM4100_V_DMG_BREATH = 3929407615;

		// 声（脅しJ、チラLで統括）
		public const uint SND_MOT_EM4100_V_THREAT = 1589941509;

		// 声（支配抵抗＝振りほどき）
		public const uint SND_MOT_EM4100_V_DMG_STRUGGLE = 279944155;

		// 声：怒り(4100の感情表現系全般に対して被せる常駐ブレス)
		public const uint SND_DF_EM4100_V_ANGER = 888437747;

		// 声は価値ゲートで素材切替の判断無いからアイドルしかない。
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_MOT_EM4100_V_IDLE = 667481045;

	};	// TRIGGER_SND_EVENTLIST_EM4100_V
} // namespace wwise
} // namespace app
