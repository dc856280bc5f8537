namespace app
{
namespace wwise
{

	///
	/// EM4100_DMG(生成済みイベント)用のTrigger定義
	///
	internal class TRIGGER_SND_EVENTLIST_EM4100_DMG : TRIGGER_BASE
	{
		// 効果音(受け/弱点以外のダメージSEはこちらを使用する)：攻撃ヒット：
		public const uint SND_DF_EM_DMG = 3123814198;

		// 効果音(受け/弱点で与えるダメージSEはこちらを使用する)要対処：弱点/※弱点以外のダメージSEは未確定場合は仮の条件のプラグインを除去する：
		public const uint SND_DF_EM_DMG_WEAKPOINT_SMALL = 3220963236;

		// 効果音(受け/弱点で与えるダメージSEはこちらを使用する)要対処：弱点(大)：
		public const uint SND_DF_EM_DMG_WEAKPOINT_LARGE = 706657200;

		// 
		// リゾット小ダメージ要素削除(2021/06/30)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_DF_EM_DMG_RISOTTO_SMALL = 1098383317;

		// 
		// リゾット大ダメージ要素削除(2021/06/30)
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_DF_EM_DMG_RISOTTO_LARGE = 2771602426;

		///
		///  桶投げダメージhit音 
		///
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_DF_EM_DMG_THROWING = 1296168985;

		///
		///  桶投げダメージhit音停止 
		///
		[System.Obsolete( "この Trigger ID は削除予定です" )]
		public const uint SND_DF_STOP_EM_DMG_THROWING = 2537588470;

	};	// TRIGGER_SND_EVENTLIST_EM4100_DMG
} // namespace wwise
} // namespace app
